#!/usr/bin/env bash
# Builds the program and its tests and runs them under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests
