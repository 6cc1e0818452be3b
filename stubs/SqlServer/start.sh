#!/bin/sh
# Stands in for SQL Server: starts a private MariaDB (Debian package mariadb-server) and the TDS
# stand-in on 127.0.0.1:1433 in front of it, then loads the schema of issrestv6 through the
# stand-in. Stop both with stop.sh. Run from anywhere, as root or as a plain user.
#   start.sh [state-folder]   (default /tmp/issrestv6-sql)
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
ROOT=$(cd "$HERE/../.." && pwd)
STATE=${1:-${SQL_STATE:-/tmp/issrestv6-sql}}
PORT=${SQL_PORT:-1433}
MYPORT=${MARIADB_PORT:-3307}
DB=issrestv6
mkdir -p "$STATE"
STATE=$(cd "$STATE" && pwd)
USEROPT=""
if [ "$(id -u)" = 0 ]; then USEROPT="--user=root"; fi

if [ ! -d "$STATE/data/mysql" ]; then
  mariadb-install-db --no-defaults --datadir="$STATE/data" $USEROPT --auth-root-authentication-method=normal >"$STATE/install.log" 2>&1
fi
mariadbd --no-defaults --datadir="$STATE/data" --socket="$STATE/mariadb.sock" --port="$MYPORT" \
  --bind-address=127.0.0.1 --pid-file="$STATE/mariadb.pid" --lower-case-table-names=1 --skip-name-resolve \
  --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci $USEROPT >"$STATE/mariadb.log" 2>&1 &
i=0
until mariadb --no-defaults -S "$STATE/mariadb.sock" -uroot -e "select 1" >/dev/null 2>&1; do
  i=$((i+1)); [ $i -lt 60 ] || { echo "MariaDB did not start; see $STATE/mariadb.log" >&2; exit 1; }; sleep 1
done
mariadb --no-defaults -S "$STATE/mariadb.sock" -uroot <<SQL
DROP DATABASE IF EXISTS $DB;
CREATE DATABASE $DB CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
-- The login that the connection strings of DRAVAREX's app.config name.
CREATE USER IF NOT EXISTS 'sa'@'127.0.0.1' IDENTIFIED BY 'sa';
GRANT PROCESS ON *.* TO 'sa'@'127.0.0.1';
GRANT ALL PRIVILEGES ON $DB.* TO 'sa'@'127.0.0.1';
SQL

EXE="$HERE/bin/Debug/net48/SqlServer.exe"
[ -f "$EXE" ] || dotnet build "$HERE/SqlServer.csproj" -v q -nologo >/dev/null
CS="Server=127.0.0.1;Port=$MYPORT;Database=$DB"
mono "$EXE" --port "$PORT" --mariadb "$CS" >"$STATE/sqlserver.log" 2>&1 &
echo $! >"$STATE/sqlserver.pid"
mono "$EXE" --load "$ROOT/001_DRAVAREX/sql/issrestv6.sql" --port "$PORT"
echo "SQL Server stand-in on 127.0.0.1:$PORT (MariaDB on $MYPORT, state in $STATE)"
