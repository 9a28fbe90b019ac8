#!/usr/bin/env bash
# Installs Mono and Xvfb when they are missing, builds every project and runs all tests under Mono.
set -uo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb || exit 1
fi
dotnet build TripleS.slnx -c Release || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
MONO_IOMAP=all timeout 1200 xvfb-run -a mono "$runner" tests/bin/Release/Tests.dll -noshadow 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
# The runner prints "Total: N, Errors: N, Failed: N, Skipped: N"; say it as "N passed, N failed".
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$log" |
  awk '{ printf "%d passed, %d failed, %d skipped\n", $1-$2-$3-$4, $2+$3, $4 }'
grep -q 'Total: [1-9]' "$log" || status=1
exit $status
