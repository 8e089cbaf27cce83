#!/bin/sh
# Builds the program, its stand-ins (stubs/) and the tests, then runs the tests under Mono and Xvfb.
set -e
top=$(cd "$(dirname "$0")" && pwd)
make -s -C "$top/stubs"
dotnet build "$top/tests/Tests.csproj" -nologo -v q
work=$(mktemp -d)
trap 'rm -rf "$work"' EXIT
cd "$top/tests/bin/Debug/net48"
HOME="$work" MONO_IOMAP=all FONTCONFIG_FILE="$top/stubs/fontconfig/fonts.conf" LD_PRELOAD="$top/stubs/bin/libptyfix.so" LD_LIBRARY_PATH="$top/stubs/bin" \
  xvfb-run -a -s "-screen 0 1366x768x24" \
  mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll "$@" \
  > "$work/out.txt" 2>&1 || status=$?
cat "$work/out.txt"
grep -A1 "\[FAIL\]" "$work/out.txt" || true
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/echo "tests: $((\1-\2-\3-\4)) passed, $((\2+\3)) failed, \4 skipped"/p' "$work/out.txt" | sh
exit ${status:-0}
