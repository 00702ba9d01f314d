#!/bin/bash
# Database for ElreRia (and the parts sharing its database): starts a MariaDB of its own if it is
# not running, creates the account that cs.ini's "0" defaults name, creates and loads the database
# if it is absent or was loaded from another schema.sql, and writes the ODBC files (data sources ElreRia_SQL and ElreRia) into db/odbc.
# Idempotent; run as root. Use the data sources with
#   export ODBCSYSINI=<this folder>/odbc ODBCINI=<this folder>/odbc/odbc.ini
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
BASE="${ELRERIA_DB_DIR:-/var/lib/elreria-db}"
PORT="${ELRERIA_DB_PORT:-3307}"
DB=ElreRia
# cs.ini user "0" -> sa, password "0" -> the program's built-in password, which differs between
# the programs (ElreRia's frmMain, ObdaVel's frmMain, FenreTor's Globals): the account takes each.
DBUSER=sa
DBPWDS=("CHANGE_ME" "<default-db-password>" "<DATABASE_PASSWORD>")
SOCK="$BASE/mysqld.sock"
CNF="$BASE/my.cnf"

mkdir -p "$BASE"
# lower_case_table_names: the code spells one table in several cases. IGNORE_SPACE: the given SQL
# writes "MAX (x)". No strict mode: the given SQL puts '' and quoted numbers into number columns.
# NO_BACKSLASH_ESCAPES: the given SQL doubles only quotes, so a backslash (folder paths ending in
# "\", printer names, letter bodies) is a plain character, as on the server it was written for
# (also set below on a server already running).
cat > "$CNF" <<EOF
[mysqld]
datadir=$BASE/data
socket=$SOCK
pid-file=$BASE/mysqld.pid
log-error=$BASE/error.log
port=$PORT
bind-address=127.0.0.1
lower_case_table_names=1
character-set-server=utf8mb4
collation-server=utf8mb4_general_ci
sql_mode=IGNORE_SPACE,NO_ENGINE_SUBSTITUTION,NO_BACKSLASH_ESCAPES
log_bin_trust_function_creators=1
EOF
chown -R mysql:mysql "$BASE"

if [ ! -d "$BASE/data/mysql" ]; then
    mariadb-install-db --defaults-file="$CNF" --user=mysql --auth-root-authentication-method=socket \
        --skip-test-db >"$BASE/install.log" 2>&1 </dev/null
fi

client() { mariadb --defaults-file="$CNF" --socket="$SOCK" -uroot "$@"; }

if ! mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1; then
    setsid mariadbd-safe --defaults-file="$CNF" --user=mysql >/dev/null 2>&1 </dev/null &
    for i in $(seq 1 60); do
        mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 && break
        sleep 0.5
    done
    mariadb-admin --socket="$SOCK" -uroot ping >/dev/null 2>&1 || { echo "MariaDB did not start, see $BASE/error.log" >&2; exit 1; }
fi

AUTH=""
for p in "${DBPWDS[@]}"; do
    AUTH="$AUTH${AUTH:+ OR }mysql_native_password USING PASSWORD('$p')"
done
client <<EOF
SET GLOBAL sql_mode = 'IGNORE_SPACE,NO_ENGINE_SUBSTITUTION,NO_BACKSLASH_ESCAPES';
CREATE OR REPLACE USER '$DBUSER'@'localhost' IDENTIFIED VIA $AUTH;
CREATE OR REPLACE USER '$DBUSER'@'127.0.0.1' IDENTIFIED VIA $AUTH;
GRANT ALL PRIVILEGES ON \`$DB\`.* TO '$DBUSER'@'localhost';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO '$DBUSER'@'127.0.0.1';
EOF

# A database loaded from another schema.sql than the shipped one is loaded anew.
SUM="$(sha1sum < "$HERE/schema.sql")"
if [ -z "$(client -N -e "SHOW DATABASES LIKE '$(echo $DB | tr A-Z a-z)'")" ] || [ "$(cat "$BASE/schema.sum" 2>/dev/null)" != "$SUM" ]; then
    client -e "DROP DATABASE IF EXISTS \`$DB\`; CREATE DATABASE \`$DB\`"
    client "$DB" < "$HERE/schema.sql"
    echo "$SUM" > "$BASE/schema.sum"
fi

# ODBC: the driver registered by odbc-mariadb, found at run time.
DRIVER="$(dpkg -L odbc-mariadb 2>/dev/null | grep '/libmaodbc\.so$' | head -1)"
[ -n "$DRIVER" ] || DRIVER="$(find /usr/lib /usr/local/lib -name libmaodbc.so 2>/dev/null | head -1)"
[ -n "$DRIVER" ] || { echo "MariaDB ODBC driver (odbc-mariadb) not found" >&2; exit 1; }
mkdir -p "$HERE/odbc"
cat > "$HERE/odbc/odbcinst.ini" <<EOF
[MariaDB Unicode]
Description=MariaDB Connector/ODBC (Unicode)
Driver=$DRIVER
Threading=0
EOF
for dsn in ElreRia_SQL ElreRia; do
    cat <<EOF
[$dsn]
Description=ElreRia database (MariaDB on loopback)
Driver=MariaDB Unicode
SERVER=127.0.0.1
PORT=$PORT
DATABASE=$DB

EOF
done > "$HERE/odbc/odbc.ini"
