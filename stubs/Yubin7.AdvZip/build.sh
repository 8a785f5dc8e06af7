#!/bin/bash
# Builds the Yubin7.AdvZip.dll stand-in (AdvZip.cs) and copies it into $1.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Yubin7.AdvZip.csproj -c Release -nologo -v q
cp bin/Release/net48/Yubin7.AdvZip.dll "$1/"
