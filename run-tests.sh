#!/usr/bin/env bash
# Builds everything and runs all tests. The drive tests talk to the drive stand-in
# (stubs/DriveStub, started with alarm bitmap 5 and heatsink temperature 47) over a socat pty
# pair, with the serial stand-in (stubs/serial) preloaded into Mono on both ends.
set -eu
cd "$(dirname "$0")"
dotnet build FCTerm2.sln
mkdir -p stubs/serial/bin
gcc -shared -fPIC -o stubs/serial/bin/libptyshim.so stubs/serial/ptyshim.c -ldl
shim="$PWD/stubs/serial/bin/libptyshim.so"
line=$(mktemp -d)
socat_pid= drive_pid=
trap 'kill $socat_pid $drive_pid 2>/dev/null; rm -rf "$line"' EXIT
socat pty,rawer,link="$line/prog" pty,rawer,link="$line/drive" & socat_pid=$!
for i in $(seq 50); do [ -e "$line/prog" ] && [ -e "$line/drive" ] && break; sleep 0.1; done
LD_PRELOAD="$shim" mono stubs/DriveStub/bin/Debug/net48/DriveStub.exe "$line/drive" 5 47 & drive_pid=$!
for i in $(seq 100); do ls -l /proc/$drive_pid/fd 2>/dev/null | grep -q "$(readlink "$line/drive")" && break; sleep 0.1; done
LD_PRELOAD="$shim" FCTERM2_PORT="$line/prog" dotnet test FCTerm2.sln --no-build
