#!/usr/bin/env bash
# Builds ETEmulator and starts it under Mono from the exe's folder.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -nologo -v q ETEmulator.csproj
cd bin/Debug/net48
exec mono ETEmulator.exe
