#!/usr/bin/env bash
# Starts the stand-ins the sign-in client needs: MariaDB with a data folder of its own (port 3307),
# loaded from staff.sql, and the stand-in app server (tcp://127.0.0.1:52731).
# Usage: bash stubs/AppServer/start.sh        (stop: bash stubs/AppServer/start.sh stop)
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
run="${STAFF_RUN_DIR:-/tmp/staff-standin}"
mkdir -p "$run"
sock="$run/mysqld.sock"

stop_server() {
  if [ -f "$run/appserver.pid" ]; then kill "$(cat "$run/appserver.pid")" 2>/dev/null || true; rm -f "$run/appserver.pid"; fi
}
if [ "${1:-}" = "stop" ]; then
  stop_server
  [ -f "$run/mysqld.pid" ] && kill "$(cat "$run/mysqld.pid")" 2>/dev/null || true
  exit 0
fi

if ! mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$run/data/mysql" ]; then
    mariadb-install-db --user=root --datadir="$run/data" --auth-root-authentication-method=socket >"$run/install.log" 2>&1
  fi
  mariadbd --user=root --datadir="$run/data" --socket="$sock" --port=3307 --bind-address=127.0.0.1 \
    --pid-file="$run/mysqld.pid" --log-error="$run/mysqld.err" >/dev/null 2>&1 &
  for i in $(seq 1 60); do mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break; sleep 0.5; done
fi
# The database is loaded afresh when it is missing or STAFF_FRESH=1; otherwise its rows are kept.
if [ "${STAFF_FRESH:-}" = 1 ] || [ ! -d "$run/data/staff" ]; then
  mariadb --socket="$sock" -uroot < "$here/staff.sql"
fi
mariadb --socket="$sock" -uroot -e "CREATE USER IF NOT EXISTS 'staff'@'127.0.0.1' IDENTIFIED BY 'staff';
  GRANT ALL ON staff.* TO 'staff'@'127.0.0.1'; GRANT EXECUTE ON dbo.* TO 'staff'@'127.0.0.1';"

stop_server
dotnet build "$here/AppServer.csproj" -nologo -v q -o "$run/bin" >"$run/build.log" 2>&1 || { cat "$run/build.log"; exit 1; }
nohup mono "$run/bin/AppServer.exe" >"$run/appserver.log" 2>&1 &
echo $! >"$run/appserver.pid"
for i in $(seq 1 40); do
  (exec 3<>/dev/tcp/127.0.0.1/52731) 2>/dev/null && { echo "stand-in app server up (tcp://127.0.0.1:52731)"; exit 0; }
  sleep 0.5
done
cat "$run/appserver.log"; exit 1
