#!/usr/bin/env bash
# Builds the serial-line stand-in, then builds the program and its tests and runs them under Mono
# on a virtual display with the stand-in preloaded.
set -euo pipefail
cd "$(dirname "$0")"
[ stubs/ptyioctl.so -nt stubs/ptyioctl.c ] || gcc -shared -fPIC -O2 -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
LD_PRELOAD=$PWD/stubs/ptyioctl.so xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests
