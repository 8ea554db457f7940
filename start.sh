#!/usr/bin/env bash
# Starts the program: builds what is missing or out of date, installs the templates database where
# the program reads it when there is none, starts the update-server stand-in on this machine and
# opens the main window, under Xvfb where there is no display. A design file (.upf) given as the
# first argument opens in the window, or in the copy that is already running.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p stubs/wininet/bin
[ -f stubs/wininet/bin/libwininet.so ] || gcc -shared -fPIC -O2 -o stubs/wininet/bin/libwininet.so stubs/wininet/wininet.c
dotnet build FormaticUI.csproj -c Release -nologo -v q
dotnet build stubs/UpdateServer/UpdateServer.csproj -c Release -nologo -v q
bash Formatic.UserInterface/Databases/install.sh
mono stubs/UpdateServer/bin/Release/net48/UpdateServer.exe App.config > bin/update-server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
run=()
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a)
MONO_IOMAP=all "${run[@]}" mono bin/Release/net48/FormaticUI.exe "$@"
