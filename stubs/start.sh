#!/bin/bash
# Starts the tray program as a user runs it, with the stand-ins of stubs/: two device stand-ins
# (HTTPS on localhost:8443 and :8444, RTSP ports 5554 and 5555), the update-server stand-in on
# http://localhost:8090 and the notepad stand-in on PATH. Without a desktop it starts Xvfb on
# :99 with a trayer tray. The stand-ins stop when the program exits.
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$root/src/WebServerController.csproj" -nologo -v q
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
"$root/stubs/cert.sh"
cert="$root/stubs/.cert"

pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
python3 "$root/stubs/aibox_device.py" --port 8443 --rtsp-port 5554 --model ZN-AIBOX16 --https --cert "$cert/cert.pem" --key "$cert/key.pem" & pids+=($!)
python3 "$root/stubs/aibox_device.py" --port 8444 --rtsp-port 5555 --model ZN-AIBOX8 --https --cert "$cert/cert.pem" --key "$cert/key.pem" & pids+=($!)
python3 -m http.server 8090 --bind 127.0.0.1 --directory "$root/stubs/update-server" >/dev/null 2>&1 & pids+=($!)
export PATH="$root/stubs/bin:$PATH"

if [ -z "$DISPLAY" ]; then
    export DISPLAY=:99
    Xvfb :99 -screen 0 1600x1000x24 >/dev/null 2>&1 & pids+=($!)
    sleep 1
    trayer --edge top --align right --widthtype pixel --width 200 --height 32 >/dev/null 2>&1 & pids+=($!)
fi
mono "$root/src/bin/Debug/net48/WebServerController.exe"
