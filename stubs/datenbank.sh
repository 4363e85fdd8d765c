#!/usr/bin/env bash
# SQL Server stand-in: MariaDB with a data folder of its own (.datenbank/, 127.0.0.1:3310,
# lower_case_table_names=1, sql_mode=MSSQL, one database named dbo). Starts it only when it is not
# running, then loads db/*.sql and stubs/*.sql. With --neu the database dbo is always made anew.
set -euo pipefail
WURZEL="$(cd "$(dirname "$0")/.." && pwd)"
DATEN="$WURZEL/.datenbank"
KONFIG="$DATEN/my.cnf"
SOCKET="$DATEN/mariadb.sock"

_Client() { mariadb --no-defaults --socket="$SOCKET" -uroot "$@"; }

if ! mariadb-admin --no-defaults --socket="$SOCKET" -uroot ping >/dev/null 2>&1; then
  if [ ! -d "$DATEN/daten" ]; then
    mkdir -p "$DATEN"
    cat > "$KONFIG" <<KONFIG
[mysqld]
user=root
datadir=$DATEN/daten
socket=$SOCKET
pid-file=$DATEN/mariadb.pid
log-error=$DATEN/mariadb.log
bind-address=127.0.0.1
port=3310
lower_case_table_names=1
sql_mode=MSSQL
KONFIG
    mariadb-install-db --defaults-file="$KONFIG" >"$DATEN/einrichtung.log" 2>&1
  fi
  setsid mariadbd --defaults-file="$KONFIG" </dev/null >/dev/null 2>&1 &
  for _ in $(seq 1 60); do
    mariadb-admin --no-defaults --socket="$SOCKET" -uroot ping >/dev/null 2>&1 && break
    sleep 1
  done
fi

if [ "${1:-}" = "--neu" ] || [ -z "$(_Client -N -e "SHOW DATABASES LIKE 'dbo'")" ]; then
  _Client -e "DROP DATABASE IF EXISTS dbo; CREATE DATABASE dbo;
    CREATE USER IF NOT EXISTS 'elvonex'@'127.0.0.1' IDENTIFIED BY 'elvonex';
    GRANT ALL ON dbo.* TO 'elvonex'@'127.0.0.1';"
  for datei in "$WURZEL"/db/*.sql "$WURZEL"/stubs/*.sql; do
    [ -e "$datei" ] && _Client dbo < "$datei"
  done
fi
exit 0
