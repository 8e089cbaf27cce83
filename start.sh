#!/bin/sh
# Starts the NVC-3000 monitor under Mono, with one controller stand-in for each "COMn SERIAL" pair
# given (none: no controller is attached). Without a DISPLAY it runs under Xvfb.
set -e
top=$(cd "$(dirname "$0")" && pwd)
make -s -C "$top/stubs"
dotnet build "$top/src/Program.csproj" -nologo -v q
cd "$top/src/bin/Debug/net48"
while [ $# -ge 2 ]; do
  "$top/stubs/bin/nvc3000" "$1" "$2" < /dev/null &
  shift 2
done
sleep 1
set -- mono Program.exe
[ -n "$DISPLAY" ] || set -- xvfb-run -a -s "-screen 0 1366x768x24" "$@"
MONO_IOMAP=all FONTCONFIG_FILE="$top/stubs/fontconfig/fonts.conf" LD_PRELOAD="$top/stubs/bin/libptyfix.so" LD_LIBRARY_PATH="$top/stubs/bin" "$@" || true
kill $(jobs -p) 2>/dev/null || true
