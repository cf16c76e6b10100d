#!/bin/bash
# Starts JallaVo (bin/JallaVo.exe, built by test.sh) with the stand-ins it needs on this machine:
# the CUPS printer and the registration web service. Under Xvfb when there is no display.
set -e
cd "$(dirname "$0")"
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
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/JallaVo.exe
fi
exec mono bin/JallaVo.exe
