#!/usr/bin/env bash
# Stand-in for Microsoft SQL Server: starts a MariaDB server of the project's own on 127.0.0.1
# (data folder .db/ in the checkout, ignored by git) and creates the database from src/Veritabani
# when it is new. The provider in stubs/SqlServer runs the program's T-SQL on it.
#   bash stubs/mariadb.sh               start (if needed) and create database "valsavio" if missing
#   bash stubs/mariadb.sh --fresh NAME  start (if needed) and (re)create database NAME from src/Veritabani
# Either way the Logo ERP stand-in, database "valsavio_logo" from stubs/logo, is created when
# missing; --fresh recreates it too.
set -eu
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DATA=${VALSAVIO_DB_DIR:-$ROOT/.db}
PORT=${VALSAVIO_DB_PORT:-3307}
SOCK=$DATA/mysqld.sock
SQL=(mariadb --no-defaults --socket="$SOCK" -uroot)

if ! "${SQL[@]}" -e 'SELECT 1' >/dev/null 2>&1; then
  if [ ! -d "$DATA/mysql" ]; then
    mkdir -p "$DATA"
    mariadb-install-db --no-defaults --datadir="$DATA" --user=root --lower-case-table-names=1 \
      --auth-root-authentication-method=socket >"$DATA/install.log" 2>&1
  fi
  mariadbd --no-defaults --datadir="$DATA" --socket="$SOCK" --port="$PORT" --bind-address=127.0.0.1 \
    --user=root --lower-case-table-names=1 --character-set-server=utf8mb4 \
    --collation-server=utf8mb4_turkish_ci --skip-name-resolve --pid-file="$DATA/mysqld.pid" \
    --log-error="$DATA/error.log" >/dev/null 2>&1 &
  for _ in $(seq 1 60); do
    "${SQL[@]}" -e 'SELECT 1' >/dev/null 2>&1 && break
    sleep 0.5
  done
  "${SQL[@]}" -e "CREATE USER IF NOT EXISTS 'valsavio'@'%' IDENTIFIED BY 'valsavio';
    GRANT ALL ON *.* TO 'valsavio'@'%'; FLUSH PRIVILEGES;"
fi

create() { # $1 database name, $2 folder of .sql files
  "${SQL[@]}" -e "DROP DATABASE IF EXISTS \`$1\`; CREATE DATABASE \`$1\` CHARACTER SET utf8mb4 COLLATE utf8mb4_turkish_ci;"
  for f in "$2"/*.sql; do "${SQL[@]}" "$1" <"$f"; done
}

if [ "${1:-}" = "--fresh" ]; then
  create "$2" "$ROOT/src/Veritabani"
  create valsavio_logo "$ROOT/stubs/logo"
elif ! "${SQL[@]}" -e 'USE valsavio' >/dev/null 2>&1; then
  create valsavio "$ROOT/src/Veritabani"
fi
"${SQL[@]}" -e 'USE valsavio_logo' >/dev/null 2>&1 || create valsavio_logo "$ROOT/stubs/logo"
