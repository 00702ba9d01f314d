#!/bin/bash
# Builds the suite and runs its tests: starts the database (003_ElreRia/db/setup.sh) and the
# receipt printer stand-in (print previews need a printer), points ODBC
# at the suite's data sources, then runs the tests under Xvfb.
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
"$ROOT/003_ElreRia/db/setup.sh" </dev/null
"$ROOT/stubs/ReceiptPrinter/setup.sh" </dev/null
export ODBCSYSINI="$ROOT/003_ElreRia/db/odbc"
export ODBCINI="$ODBCSYSINI/odbc.ini"
export LC_ALL=en_US.UTF-8
# the stand-ins of the Windows command interpreter (cmd.exe), which ElreRia's backup starts, and
# of the desktop's opener (xdg-open), which opens documents and web addresses
export PATH="$ROOT/stubs/cmd:$ROOT/stubs/xdg-open:$PATH"
xvfb-run -a dotnet test "$ROOT/ClubSuite.sln" "$@" </dev/null
