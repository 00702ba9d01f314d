#!/bin/bash
# Runs one example: ./examples/run.sh amount|payment|dymo|twain|fingerprint
# Builds the examples if needed, starts the database (amount) or the ACH gateway stand-in
# (payment), points ODBC at the suite's data sources and runs the example under Mono.
set -e
ROOT="$(cd "$(dirname "$0")/.." && pwd)"
BIN="$ROOT/examples/bin/Debug"
[ -f "$BIN/Examples.exe" ] || dotnet build "$ROOT/examples/Examples.csproj" </dev/null
[ -f "$BIN/cs.ini" ] || cp "$ROOT/003_ElreRia/cs.ini" "$BIN/cs.ini"
export ODBCSYSINI="$ROOT/003_ElreRia/db/odbc"
export ODBCINI="$ODBCSYSINI/odbc.ini"
case "$1" in
    amount) "$ROOT/003_ElreRia/db/setup.sh" ;;
    payment)
        [ -f "$ROOT/stubs/AchGateway/bin/Debug/AchGateway.exe" ] || dotnet build "$ROOT/stubs/AchGateway/AchGateway.csproj" </dev/null
        mono "$ROOT/stubs/AchGateway/bin/Debug/AchGateway.exe" http://127.0.0.1:8091/ &
        GATEWAY=$!
        trap 'kill $GATEWAY' EXIT
        sleep 1 ;;
esac
cd "$BIN"
mono Examples.exe "$@"
