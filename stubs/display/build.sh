#!/usr/bin/env bash
# Builds the display stand-in (display.c: user32, dxva2, gdi32 DDCCI*, kernel32 power) with gcc into <outdir>, as one
# library under every name Mono probes for those imports (one file, one state), and writes <outdir>/mono-config:
# the system Mono config with gdi32's DDCCI* functions sent to the stand-in (Mono maps gdi32 to libgdiplus).
# usage: bash stubs/display/build.sh <outdir>
# then run with LD_LIBRARY_PATH=<outdir> MONO_CONFIG=<outdir>/mono-config MONO_REGISTRY_PATH=<dir> DWC_MONITORS=<file>
set -euo pipefail
out=${1:?usage: build.sh <outdir>}
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$out"
out=$(cd "$out" && pwd)
lib=libdisplaystandin.so

gcc -shared -fPIC -O2 -Wall -o "$out/$lib" "$here/display.c"
for name in libuser32.so libUser32.so user32.dll User32.dll libdxva2.so dxva2.dll libkernel32.so; do
    ln -sf "$lib" "$out/$name"
done

entries=""
for fn in DDCCIGetVCPFeature DDCCIGetCapabilitiesStringLength DDCCIGetCapabilitiesString; do
    entries="$entries"$'\n\t\t'"<dllentry dll=\"$out/$lib\" name=\"$fn\" target=\"$fn\"/>"
done
python3 - "${MONO_SYSTEM_CONFIG:-/etc/mono/config}" "$out/mono-config" "$entries" <<'PY'
import re, sys
src, dst, entries = sys.argv[1], sys.argv[2], sys.argv[3]
text = open(src).read()
def add(m):
    return m.group(1) + ">" + entries + "\n\t</dllmap>"
text, n = re.subn(r'(<dllmap dll="gdi32(?:\.dll)?" target="libgdiplus\.so\.0" os="!windows")\s*/>', add, text)
if n != 2:
    sys.exit("build.sh: gdi32 maps not found in " + src)
open(dst, "w").write(text)
PY
