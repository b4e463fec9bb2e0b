#!/usr/bin/env bash
# Builds both programs, the stand-ins and the tests, then runs every test under Mono (inside Xvfb).
# usage: bash run-tests.sh [xunit.console options, e.g. -class DisplayWidgetCenter.Tests.AppServicesTests]
set -uo pipefail
cd "$(dirname "$0")"
root=$PWD

bash stubs/display/build.sh build/stubs || exit 1
dotnet build tests/Tests.csproj -nologo -v q -clp:ErrorsOnly || exit 1

runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mkdir -p build/registry
export PATH="$root/stubs:$PATH"
export LD_LIBRARY_PATH="$root/build/stubs${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_CONFIG="$root/build/stubs/mono-config"
export MONO_REGISTRY_PATH="$root/build/registry"
export DWC_MONITORS="$root/build/monitors.txt"
cp stubs/display/monitors.example "$DWC_MONITORS"
rm -f build/test-results.xml
xvfb-run -a mono "$runner" tests/bin/Debug/net48/DisplayWidgetCenter.Tests.dll -noshadow -xml build/test-results.xml "$@"
status=$?

python3 ../shared/size-check || status=1
if [ -f build/test-results.xml ]; then
    passed=$(grep -o 'passed="[0-9]*"' build/test-results.xml | head -1 | tr -dc 0-9)
    failed=$(grep -o 'failed="[0-9]*"' build/test-results.xml | head -1 | tr -dc 0-9)
    echo "$passed passed, $failed failed"
    [ "$passed" -gt 0 ] || status=1
else
    echo "0 passed, 0 failed"
    status=1
fi
exit $status
