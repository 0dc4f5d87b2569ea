#!/usr/bin/env bash
# Builds everything and runs the tests under Xvfb with a throw-away home folder (settings, database, logs).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build MidaRel.slnx -v q -nologo
export HOME_FOR_TESTS="$(mktemp -d)"
HOME="$HOME_FOR_TESTS" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1366x768x24" \
  mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/MidaRel.Tests/bin/Debug/net48/MidaRel.Tests.dll -noshadow -parallel none "$@"
