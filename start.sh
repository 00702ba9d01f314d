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
# ElreRia's card processors reach their stand-ins on this machine (stubs/, README): the settings in
# ElreRia.exe.config name them, and each is started (logging to $BIN/standins/) unless it runs
if [ "$NAME" = ElreRia ]; then
    mkdir -p "$BIN/standins" "$BIN/Trans"
    if ! grep -q OpenEdge.RcmUrl "$BIN/ElreRia.exe.config"; then
        grep -q '<appSettings>' "$BIN/ElreRia.exe.config" || sed -i 's#</configuration>#  <appSettings>\n  </appSettings>\n&#' "$BIN/ElreRia.exe.config"
        sed -i 's#<appSettings>#&\n    <add key="OpenEdge.RcmUrl" value="http://127.0.0.1:21113/RcmService.svc/" />\n    <add key="TSYS.Url" value="http://127.0.0.1:8095/servlets/TransNox_API_Server/" />\n    <add key="XCharge.TransFolder" value="'"$BIN/Trans/"'" />#' "$BIN/ElreRia.exe.config"
    fi
    standin() {   # stubs folder, exe name, arguments
        local exe="$ROOT/stubs/$1/bin/Debug/$2.exe" pid="$BIN/standins/$2.pid"
        [ -f "$exe" ] || dotnet build "$ROOT/stubs/$1/$1.csproj" </dev/null
        [ -f "$pid" ] && kill -0 "$(cat "$pid")" 2>/dev/null && return
        nohup mono "$exe" "${@:3}" >"$BIN/standins/$2.log" 2>&1 </dev/null &
        echo $! >"$pid"
    }
    standin OpenEdgeGateway OpenEdgeGateway
    standin TsysGateway TsysGateway
    standin XChargeServer XChargeServer "$BIN/Trans/"
    standin TalroLixServer TalroLix.LanveTia.Server
fi
export ODBCSYSINI="$ROOT/003_ElreRia/db/odbc"
export ODBCINI="$ODBCSYSINI/odbc.ini"
export LC_ALL=en_US.UTF-8
# the stand-ins of the Windows command interpreter (cmd.exe), which ElreRia's backup starts, and
# of the desktop's opener (xdg-open), which opens documents and web addresses
export PATH="$ROOT/stubs/cmd:$ROOT/stubs/xdg-open:$PATH"
cd "$BIN"
exec mono "$NAME.exe" "$@"
