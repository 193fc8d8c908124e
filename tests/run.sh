#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (inside Xvfb, as some tests make forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build StatsAnalyzer.sln -c Release -v q -nologo
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472)
export MONO_IOMAP=all
# The program keeps its settings in the registry (under HOME/.mono for the current user): the tests
# use a registry and a home of their own.

rm -f /tmp/xunit-out.txt
set +e
# The Dashboard's tests run the whole program (its one database connection, its settings) in a
# process of their own; the other tests in another.
rc=0
for part in "-class StatsAnalyzer.Tests.DashboardTests" "-noclass StatsAnalyzer.Tests.DashboardTests"; do
    MONO_REGISTRY_PATH=$(mktemp -d) HOME=$(mktemp -d) xvfb-run -a mono "$runner/xunit.console.exe" tests/StatsAnalyzer.Tests/bin/Release/net48/StatsAnalyzer.Tests.dll -noshadow -parallel none $part | tee -a /tmp/xunit-out.txt
    [ "${PIPESTATUS[0]}" = 0 ] || rc=1
done
set -e
# The closing line in the plain form: N passed, N failed.
grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" /tmp/xunit-out.txt |
    awk -F'[:,] *' '{ t+=$2; e+=$4; f+=$6; s+=$8 } END { printf "%d passed, %d failed, %d skipped\n", t-e-f-s, e+f, s }'
exit $rc
