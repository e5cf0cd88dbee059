#!/usr/bin/env bash
# Builds the game, its stand-ins and the tests, then runs the tests under Mono (see README).
set -euo pipefail
cd "$(dirname "$0")"
export LC_ALL=C LANG=C
dotnet build tests/Tests.csproj -nologo -v q -clp:ErrorsOnly
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
mono --debug "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -noappdomain "$@"
