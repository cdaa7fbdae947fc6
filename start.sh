#!/usr/bin/env bash
# Builds what is missing and starts ETEmulator under Mono from the exe's folder, with the terminal
# stand-in (ETDevice) on the far end of a socat null-modem pair whose near end is COM1 there, and
# the serial-line stand-in preloaded. What it started ends when the window closes.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
[ stubs/ptyioctl.so -nt stubs/ptyioctl.c ] || gcc -shared -fPIC -O2 -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
dotnet build -nologo -v q ETEmulator.csproj
dotnet build -nologo -v q stubs/ETDevice/ETDevice.csproj
export LD_PRELOAD=$root/stubs/ptyioctl.so
exe=$root/bin/Debug/net48
pids=()
cleanup() {
  kill "${pids[@]}" 2>/dev/null || true
  rm -f "$exe/COM1" "$exe/ETDevice.port"
}
trap cleanup EXIT
socat pty,link="$exe/COM1",raw,echo=0 pty,link="$exe/ETDevice.port",raw,echo=0 & pids+=($!)
while [ ! -e "$exe/COM1" ] || [ ! -e "$exe/ETDevice.port" ]; do sleep 0.1; done
mono stubs/ETDevice/bin/Debug/net48/ETDevice.exe "$exe/ETDevice.port" & pids+=($!)
cd "$exe"
mono ETEmulator.exe
