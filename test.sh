#!/usr/bin/env bash
# Builds the add-in, the stand-ins and the tests, then runs the tests under Mono and Xvfb.
# Prints "N passed, N failed" and exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v:q stubs/Outlook/Outlook.csproj
dotnet build -c Release -nologo -v:q tests/MeltaTor.Tests.csproj
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
# The add-in keeps its settings under the user's application data: give the tests their own.
export XDG_CONFIG_HOME=$(mktemp -d)/config
mkdir -p "$XDG_CONFIG_HOME"
log=$(mktemp)
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Release/MeltaTor.Tests.dll -noshadow -parallel none 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$log" | tail -1)
if [ -z "$summary" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
read -r total errors failed skipped <<<"$(echo "$summary" | grep -o '[0-9]\+' | tr '\n' ' ')"
echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed"
[ "$status" -eq 0 ]
