#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (inside Xvfb, as some tests make forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build StatsAnalyzer.sln -c Release -v q -nologo
runner=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472)
export MONO_IOMAP=all
# The program keeps its settings in the registry: the tests use one of their own.
export MONO_REGISTRY_PATH=$(mktemp -d)
set +e
xvfb-run -a mono "$runner/xunit.console.exe" tests/StatsAnalyzer.Tests/bin/Release/net48/StatsAnalyzer.Tests.dll -noshadow -parallel none | tee /tmp/xunit-out.txt
rc=${PIPESTATUS[0]}
set -e
# The closing line in the plain form: N passed, N failed.
grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" /tmp/xunit-out.txt | tail -1 |
    awk -F'[:,] *' '{ printf "%d passed, %d failed, %d skipped\n", $2-$4-$6-$8, $4+$6, $8 }'
exit $rc
