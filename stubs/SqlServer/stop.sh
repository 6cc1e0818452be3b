#!/bin/sh
# Stops the SQL Server stand-in and its MariaDB started by start.sh.
STATE=${1:-${SQL_STATE:-/tmp/issrestv6-sql}}
[ -f "$STATE/sqlserver.pid" ] && kill "$(cat "$STATE/sqlserver.pid")" 2>/dev/null
[ -f "$STATE/mariadb.pid" ] && kill "$(cat "$STATE/mariadb.pid")" 2>/dev/null
rm -f "$STATE/sqlserver.pid"
exit 0
