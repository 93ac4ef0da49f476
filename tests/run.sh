#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under Mono with a display and a window
# manager, with a HOME of their own and the host stand-ins of stubs/.
set -eu
cd "$(dirname "$0")/.."
dotnet build tests -nologo -v q
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export HOME="$(mktemp -d)"
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"
export PATH="$PWD/stubs:$PATH" MONO_HELP_VIEWER="$PWD/stubs/help-viewer"
xvfb-run -a bash -c 'openbox & sleep 1; mono "$@"' - "$runner" tests/bin/Debug/net48/Tests.dll "$@"
