#!/usr/bin/env bash
# Starts the back office stand-in with its seed records, then the app on the device stand-in, which takes
# commands on standard input. Usage: ./start.sh [PORT] [DEVICE_DATA_FOLDER]
set -euo pipefail
cd "$(dirname "$0")"
port=${1:-8080}
data=${2:-${TMPDIR:-/tmp}/vanlogik-device}
if ! build=$(dotnet build tests -v q -nologo 2>&1); then echo "$build" >&2; exit 1; fi
mono stubs/BackOffice/bin/Debug/net48/BackOffice.exe --port "$port" > backoffice.log 2>&1 &
trap 'kill $!' EXIT
sleep 1
mono VanLogik_POD/bin/Debug/net48/Mono.Android.exe --data "$data" --maps "http://127.0.0.1:$port"
