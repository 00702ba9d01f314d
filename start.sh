#!/bin/bash
# Starts one program of the suite against its database:
#   ./start.sh ElreRia [args]   (also ObdaVel, FenreTor, QueryDB, GetRidOfDeletedMembers)
# Builds the program if its exe is missing, starts the database (003_ElreRia/db/setup.sh), points
# ODBC at the suite's data sources and runs the exe under Mono in the folder holding it and cs.ini.
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
NAME="${1:-ElreRia}"
[ $# -gt 0 ] && shift
case "$NAME" in
    ElreRia)                DIR=003_ElreRia ;;
    ObdaVel)                DIR=001_ObdaVel ;;
    FenreTor)               DIR=002_FenreTor ;;
    QueryDB)                DIR=004_QueryDB ;;
    GetRidOfDeletedMembers) DIR=009_GetRidOfDeletedMembers ;;
    *) echo "usage: $0 ElreRia|ObdaVel|FenreTor|QueryDB|GetRidOfDeletedMembers [args]" >&2; exit 2 ;;
esac
BIN="$ROOT/$DIR/bin/Debug"
[ -f "$BIN/$NAME.exe" ] || dotnet build "$ROOT/$DIR/$NAME.csproj" </dev/null
# the parts share ElreRia's database and its cs.ini
[ -f "$BIN/cs.ini" ] || cp "$ROOT/003_ElreRia/cs.ini" "$BIN/cs.ini"

"$ROOT/003_ElreRia/db/setup.sh"
export ODBCSYSINI="$ROOT/003_ElreRia/db/odbc"
export ODBCINI="$ODBCSYSINI/odbc.ini"
export MONO_IOMAP=all
# the Windows command interpreter's stand-in (cmd.exe), which ElreRia's backup starts
export PATH="$ROOT/stubs/cmd:$PATH"
cd "$BIN"
exec mono "$NAME.exe" "$@"
