#!/usr/bin/env bash
# Starts the Rule Utility beside its stand-ins: 7188e.exe (stubs/7188e) is put beside WISE_Rule_Utility.exe, and the
# module stand-in (stubs/WISE7000) runs on 127.0.0.1 with disk B in $DISK_B (default /tmp/WISE7000-diskB) and firmware
# version 1.5 until the program closes. Type 127.0.0.1 as the IP address.
set -e
cd "$(dirname "$0")/.."
dotnet build -nologo -v q
app=src/TALLEVEX-WISE-7000_Utitlities/Src/WISE_Rule_Utility/bin/Debug/net48
cp stubs/7188e/bin/Debug/net48/7188e.exe "$app/"
mono stubs/WISE7000/bin/Debug/net48/WISE7000.exe "${DISK_B:-/tmp/WISE7000-diskB}" 1.5 &
module=$!
trap 'kill $module' EXIT
MONO_IOMAP=all mono "$app/WISE_Rule_Utility.exe"
