#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono (inside Xvfb, as some tests make forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build StatsAnalyzer.sln -c Release -v q -nologo
# The runner is run from beside the tests and the program's files: Mono takes the running executable's folder as
# the program's own (Application.ExecutablePath), where the program finds its template database.
bin=tests/StatsAnalyzer.Tests/bin/Release/net48
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/* "$bin/"
export MONO_IOMAP=all
# The program keeps its settings in the registry (under HOME/.mono for the current user) and writes recordings to
# the temporary folder: each test class has a registry, a home and a temporary folder of its own.

out=$(mktemp -d)
set +e
# Each test class runs in a process of its own: the program keeps one database connection and its
# settings per process, and a radar window's worker threads may outlive the test that opened it.
# Each runs in a network namespace of its own (only its loopback up), so the radar stand-in's ports (port 80
# for the files the program fetches) are not shared with another run going on at the same time, and with an
# empty folder of its own for the program's common application data (/usr/share under Mono), as on a new machine.
# The tests run in the runner's own domain (Mono, unloading a domain of their own at the end, can hang on a thread
# of the program or on its own timer thread). A process that has not ended 20 minutes after it started is stopped,
# and so is one that has printed its summary and not ended 30 s later (a thread of the program still running); one
# that does not end on TERM (Mono hung at its exit) is killed 10 s later. A class whose process printed no summary
# line counts as failed.
rc=0
missing=0
mkdir -p /usr/share/BelsaRio
for class in $(grep -ho "public class [A-Za-z]*Tests\b" tests/StatsAnalyzer.Tests/*.cs | awk '{ print $3 }' | sort); do
    MONO_REGISTRY_PATH=$(mktemp -d) HOME=$(mktemp -d) TMPDIR=$(mktemp -d) unshare -n -m sh -c 'ip link set lo up && mount -t tmpfs tmpfs /usr/share/BelsaRio && exec "$@"' sh \
        xvfb-run -a -s "-screen 0 1600x1000x24" timeout -k 10 1200 mono "$bin/xunit.console.exe" "$bin/StatsAnalyzer.Tests.dll" -noshadow -appdomains denied -parallel none -class "StatsAnalyzer.Tests.$class" > "$out/$class.txt" 2>&1 &
    run=$!
    ended=0
    while kill -0 $run 2>/dev/null; do
        grep -qs "=== TEST EXECUTION SUMMARY ===" "$out/$class.txt" && ended=$((ended + 1))
        [ $ended -gt 30 ] && pkill -TERM -P $run -x timeout
        sleep 1
    done
    grep -E "\[FAIL\]|Total:" "$out/$class.txt" | sed "s/^ */$class: /"
    if ! grep -qE "Total: [0-9]+," "$out/$class.txt"; then
        echo "$class: [FAIL] its process ended without a summary line (output in $out/$class.txt):"
        tail -n 15 "$out/$class.txt" | sed "s/^/    /"
        missing=$((missing + 1))
    fi
    grep -qE "Total: [0-9]+, Errors: 0, Failed: 0," "$out/$class.txt" || rc=1
done
set -e
# The closing line in the plain form: N passed, N failed.
cat "$out"/*.txt | grep -oE "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" |
    awk -F'[:,] *' -v missing=$missing '{ t+=$2; e+=$4; f+=$6; s+=$8 } END { printf "%d passed, %d failed, %d skipped\n", t-e-f-s, e+f+missing, s }'
exit $rc
