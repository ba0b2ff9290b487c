#!/usr/bin/env bash
# Builds the add-in, the stand-ins and the tests, then runs the tests under Mono and Xvfb.
# Prints "N passed, N failed" and exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v:q stubs/Outlook/Outlook.csproj
dotnet build -c Release -nologo -v:q tests/MeltaTor.Tests.csproj
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=$(mktemp)
failed=$(mktemp)
# One X server for every run, on a display number that it picks itself.
display=$(mktemp)
Xvfb -displayfd 3 -screen 0 1280x1024x24 -nolisten tcp 3>"$display" 2>/dev/null &
xvfb=$!
trap 'kill $xvfb' EXIT
while [ ! -s "$display" ] && kill -0 $xvfb; do sleep 0.1; done
export DISPLAY=:$(cat "$display")
# Mono's Windows Forms under Xvfb now and then loses a race between its threads, or crashes outright
# (SIGSEGV in native code): a test that did not pass runs once more, then once again, in a new process.
# A test that fails every time is reported failed.
for attempt in 1 2 3; do
    # The add-in keeps its settings under the user's application data, and Mono's file dialog its
    # last folder under the home folder: each run gets its own.
    export HOME=$(mktemp -d)
    export XDG_CONFIG_HOME=$HOME/config
    mkdir -p "$XDG_CONFIG_HOME"
    set +e
    skip=()
    for method in $(sed 's/(.*//' "$passed" | sort -u | comm -23 - <(sed 's/(.*//' "$failed" | sort -u)); do
        skip+=(-nomethod "$method")
    done
    log=$(mktemp)
    # Each test names itself as it starts; a run held up for good is stopped.
    timeout -k 10 600 mono "$runner" tests/bin/Release/MeltaTor.Tests.dll -noshadow -parallel none -verbose "${skip[@]}" 2>&1 | tee "$log"
    finished=$(grep -o 'MeltaTor\.Tests\..* \[FINISHED\]' "$log" | sed 's/ \[FINISHED\]$//' | sort -u)
    # A test that started but never finished was running when the process died.
    { sed -n 's/^ *\(MeltaTor\.Tests\..*\) \[FAIL\]$/\1/p' "$log"
      grep -o 'MeltaTor\.Tests\..* \[STARTING\]$' "$log" | sed 's/ \[STARTING\]$//' | sort -u | comm -23 - <(echo "$finished"); } | sort -u >"$failed"
    if ! grep -q '=== TEST EXECUTION SUMMARY ===' "$log" && [ ! -s "$failed" ]; then
        echo "the run that did not start" >"$failed"
    fi
    echo "$finished" | grep . | comm -23 - "$failed" >>"$passed"
    set -e
    if [ ! -s "$failed" ]; then
        break
    fi
    if [ "$attempt" -lt 3 ]; then
        echo "Running again what did not pass: $(tr '\n' ' ' <"$failed")"
    fi
done
echo "$(sort -u "$passed" | comm -23 - "$failed" | wc -l) passed, $(wc -l <"$failed") failed"
[ ! -s "$failed" ]
