#!/usr/bin/env bash
# Starts SystemInfoTool under Mono with the stand-ins: the display stand-in (build/stubs) serving the monitors of
# $DWC_MONITORS (default stubs/display/monitors.example) and the dxdiag stand-in.
# usage: bash stubs/run-systeminfotool.sh [-slient] [-path outfile]
root=$(cd "$(dirname "$0")/.." && pwd)
export PATH="$root/stubs:$PATH"
export LD_LIBRARY_PATH="$root/build/stubs${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export MONO_CONFIG="$root/build/stubs/mono-config"
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$root/build/registry}"
export DWC_MONITORS="${DWC_MONITORS:-$root/stubs/display/monitors.example}"
exec mono "$root/001_SystemInfoTool/src/SystemInfoTool/bin/Debug/net48/SystemInfoTool.exe" "$@"
