#!/bin/bash
# Starts JallaVo (bin/JallaVo.exe, built by test.sh) with the stand-ins it needs on this machine:
# the CUPS printer and the registration web service. Under an Xvfb of its own when there is no display.
set -e
cd "$(dirname "$0")"
# stubs/bin: stand-ins for the Windows programs cmd.exe (restart) and explorer (Help > Show log file)
export PATH="$PWD/stubs/bin:$PATH"
bash stubs/printer/cups.sh
bash stubs/printing/register-ie.sh bin
WS_DATA="${JALLAVO_WEBSERVICE_DATA:-$HOME/.local/share/JallaVo-websvc}"
if [ -z "$JALLAVO_WEBSERVICE_URL" ]; then
    python3 stubs/websvc/websvc.py "$WS_DATA" --port 8731 > /dev/null 2>&1 &
    export JALLAVO_WEBSERVICE_URL=http://127.0.0.1:8731/webservice.asmx
    sleep 1
fi
export JALLAVO_INTERNET_PROBE_URL="${JALLAVO_INTERNET_PROBE_URL:-$JALLAVO_WEBSERVICE_URL}"
if [ -z "$DISPLAY" ]; then
    # An Xvfb of its own that outlives the program, so that a restart (Edit > Language) finds it
    n=99; while [ -e /tmp/.X11-unix/X$n ]; do n=$((n - 1)); done
    Xvfb :$n -screen 0 1280x1024x24 > /dev/null 2>&1 &
    export DISPLAY=:$n
    sleep 1
fi
exec mono bin/JallaVo.exe
