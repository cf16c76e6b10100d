#!/bin/bash
# Builds the solution and runs every test under Mono (with Xvfb for the windows).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build JallaVo.slnx
bash stubs/printing/register-ie.sh bin
cd bin/tests
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll -noshadow
