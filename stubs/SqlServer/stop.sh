#!/bin/sh
# Stops the SQL Server stand-in and the MariaDB that start.sh started.
#   stop.sh [state-folder]   (default /tmp/issrestv6-sql)
STATE=${1:-${SQL_STATE:-/tmp/issrestv6-sql}}
for f in sqlserver.pid mariadb.pid; do
  [ -f "$STATE/$f" ] || continue
  pid=$(cat "$STATE/$f")
  kill "$pid" 2>/dev/null
  i=0
  while kill -0 "$pid" 2>/dev/null && [ $i -lt 30 ]; do sleep 1; i=$((i+1)); done
  rm -f "$STATE/$f"
done
exit 0
