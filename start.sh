#!/usr/bin/env bash
# Builds what is missing and starts ETEmulator under Mono from the exe's folder, with the terminal
# stand-in (ETDevice) on the far end of a socat null-modem pair whose near end is COM1 there, and
# the serial-line stand-in preloaded. A second pair is the virtual serial port: its near end is a
# free /dev/ttyUSB<n>, which the program lists under Virtual; the far end is for the PC program.
# The file-manager stand-in goes on PATH. What it started ends when the window closes.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
[ stubs/ptyioctl.so -nt stubs/ptyioctl.c ] || gcc -shared -fPIC -O2 -o stubs/ptyioctl.so stubs/ptyioctl.c -ldl
dotnet build -nologo -v q ETEmulator.csproj
dotnet build -nologo -v q stubs/ETDevice/ETDevice.csproj
export LD_PRELOAD=$root/stubs/ptyioctl.so
export PATH=$root/stubs:$PATH
exe=$root/bin/Debug/net48
n=0
while [ -e /dev/ttyUSB$n ] || [ -L /dev/ttyUSB$n ]; do n=$((n + 1)); done
vport=/dev/ttyUSB$n
pids=()
cleanup() {
  kill "${pids[@]}" 2>/dev/null || true
  rm -f "$exe/COM1" "$exe/ETDevice.port" "$vport" "$exe/Virtual.pc"
}
trap cleanup EXIT
# a null-modem pair of ptys linked as $1 and $2
pair() {
  rm -f "$1" "$2"
  socat pty,link="$1",raw,echo=0 pty,link="$2",raw,echo=0 & pids+=($!)
  while [ ! -e "$1" ] || [ ! -e "$2" ]; do sleep 0.1; done
}
pair "$exe/COM1" "$exe/ETDevice.port"
pair "$vport" "$exe/Virtual.pc"
echo "Virtual port: $vport (Stop, pick it under Virtual, Start); the PC end is $exe/Virtual.pc"
mono stubs/ETDevice/bin/Debug/net48/ETDevice.exe "$exe/ETDevice.port" & pids+=($!)
cd "$exe"
mono ETEmulator.exe
