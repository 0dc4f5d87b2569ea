#!/usr/bin/env bash
# Builds everything and runs the tests under Xvfb with a throw-away home folder (settings, database, logs).
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build MidaRel.slnx -v q -nologo || exit 1
home="$(mktemp -d)"
trap 'rm -rf "$home"' EXIT
mkdir -p "$home/tmp"
log="$home/xunit.log"
HOME="$home" TMPDIR="$home/tmp" MONO_IOMAP=all timeout 1800 xvfb-run -a -s "-screen 0 1366x768x24" \
  mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/MidaRel.Tests/bin/Debug/net48/MidaRel.Tests.exe -noshadow -parallel none "$@" | tee "$log"
status=${PIPESTATUS[0]}
# The runner's summary as a plain closing line: passed = total - errors - failed - skipped.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" | tail -1 |
  awk '{ printf "%d passed, %d failed\n", $1 - $2 - $3 - $4, $2 + $3 }'
exit $status
