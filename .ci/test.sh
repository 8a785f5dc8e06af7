#!/bin/bash
# Builds the library, the program, the stand-ins and the tests, then runs every test under Mono.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -c Release -nologo -v q
OUT=tests/bin/Release/net48
# Each stand-in folder with a build.sh builds itself into the given folder (next to the program).
for b in stubs/*/build.sh; do [ -f "$b" ] && bash "$b" "$PWD/$OUT"; done
# The console runner runs from the test folder, so the program's folder (logs, settings) is that folder.
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* "$OUT"/
cd "$OUT"
export MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe Norroto.Tests.dll -parallel none -noappdomain
