#!/usr/bin/env bash
# Builds everything and runs all tests against the SQL Server stand-in (made anew for the run);
# prints "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/datenbank.sh --neu
dotnet build ElvoNex.sln -nologo -v q
PAKETE="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')"
ERGEBNIS=tests/bin/TestErgebnisse.xml
rm -f "$ERGEBNIS"
# Mono's thread pool grows by one thread each half second; WCF in the tests needs more at once.
export MONO_THREADS_PER_CPU=50
status=0
mono "$PAKETE/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/ElvoNex.Tests.dll -xml "$ERGEBNIS" || status=$?
_Zahl() { grep -o "<assembly [^>]*" "$ERGEBNIS" 2>/dev/null | grep -o " $1=\"[0-9]*\"" | grep -o "[0-9]\+" || echo 0; }
passed=$(_Zahl passed)
failed=$(( $(_Zahl failed) + $(_Zahl errors) ))
if [ "$status" -ne 0 ] && [ "$failed" -eq 0 ]; then failed=1; fi
echo "$passed passed, $failed failed"
exit "$status"
