#!/bin/bash
# Builds the program and its tests and runs the tests under Mono, on a virtual display, with
# the device stand-ins of stubs/ (which the tests start themselves).
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$root/tests/WebServerController.Tests/WebServerController.Tests.csproj" -nologo -v q
"$root/stubs/cert.sh"
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run
packages="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"
runner="$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
cd "$root/tests/WebServerController.Tests/bin/Debug/net48"
PATH="$root/stubs/bin:$PATH" xvfb-run -a -n $((100 + RANDOM % 500)) -s "-screen 0 1600x1000x24" \
    mono "$runner" WebServerController.Tests.exe -noappdomain -noshadow -parallel none "$@"
