#!/usr/bin/env bash
# Installs what is missing, builds the program and its tests, and runs every test under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-devel)
command -v xvfb-run >/dev/null || need+=(xvfb)
command -v xauth >/dev/null || need+=(xauth)
command -v sqlite3 >/dev/null || need+=(sqlite3)
command -v gcc >/dev/null || need+=(gcc)
if [ ${#need[@]} -gt 0 ]; then
  sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
  $sudo apt-get update -q && DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -q "${need[@]}"
fi
mkdir -p stubs/wininet/bin && gcc -shared -fPIC -O2 -o stubs/wininet/bin/libwininet.so stubs/wininet/wininet.c
dotnet build stubs/UpdateServer/UpdateServer.csproj -c Release -nologo -v q
dotnet build tests/FormaticUI.Tests.csproj -c Release -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The run's LocalApplicationData (logs, settings, database) is a folder of its own.
export XDG_DATA_HOME="$(mktemp -d)"
trap 'rm -rf "$XDG_DATA_HOME"' EXIT
bash Formatic.UserInterface/Databases/install.sh
run() { LD_LIBRARY_PATH="$PWD/tests/bin/Release/net48" MONO_IOMAP=all timeout 900 xvfb-run -a mono "$runner" tests/bin/Release/net48/FormaticUI.Tests.dll -parallel none "$@"; }
# Mono 6.8 at times hangs unloading the tests' application domain once every test has run (its
# timer thread aborted in the middle of a sort): a run the timeout stops is run once more.
run "$@" || { rc=$?; [ "$rc" -eq 124 ] || exit "$rc"; echo "The test run was stopped by its timeout; running it again."; run "$@"; }
