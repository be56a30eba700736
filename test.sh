#!/usr/bin/env bash
# Builds every project of RalvoNex.sln and runs the tests under Mono (inside xvfb-run).
set -euo pipefail
cd "$(dirname "$0")"
. ./packages.sh
dotnet build RalvoNex.sln -nologo -v quiet
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
export TMPDIR=$(mktemp -d)
export XDG_DATA_HOME="$TMPDIR/share"
export MONO_IOMAP=all
set +e
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noappdomain -parallel none "$@" | tee "$TMPDIR/xunit.log"
status=${PIPESTATUS[0]}
awk '/Tests  Total:/ { gsub(",", ""); print $3 - $5 - $7 - $9 " passed, " $5 + $7 " failed, " $9 " skipped" }' "$TMPDIR/xunit.log"
exit "$status"
