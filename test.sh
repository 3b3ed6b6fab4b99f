#!/bin/bash
# Builds SSR_Device, the stand-ins of stubs/ and the tests, then runs the tests under Xvfb with the
# serial shim. Installs Mono and Xvfb from Debian's packages when they are missing. Ends with the
# line "N passed, N failed".
set -e
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth >/dev/null
fi
dotnet build -nologo -v q -clp:ErrorsOnly -clp:NoSummary tests/SSR_Device.Tests/SSR_Device.Tests.csproj
bin=$PWD/tests/SSR_Device.Tests/bin/Debug/net48
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner=$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
set +e
# The tests run in a process started as the program is with /tradeshow (see tests/.../Child.cs).
LD_PRELOAD=$bin/libserialshim.so xvfb-run -a -s "-screen 0 1600x1000x24" mono "$bin/SSR_Device.Tests.exe" /tradeshow xunit "$runner" "$bin/SSR_Device.Tests.exe" -noshadow > /tmp/ssr_tests.log 2>&1
status=$?
cat /tmp/ssr_tests.log
totals=$(grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' /tmp/ssr_tests.log | tail -1 | grep -oE '[0-9]+' | tr '\n' ' ')
read total errors failed skipped <<< "$totals"
if [ -z "$total" ]; then total=0; errors=1; failed=0; skipped=0; fi
echo "$((total - failed - errors - skipped)) passed, $((failed + errors)) failed"
exit $status
