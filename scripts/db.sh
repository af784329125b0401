#!/usr/bin/env bash
# Starts the project's private MariaDB server (data folder, socket and a 127.0.0.1 port of its own)
# and creates the databases NAME, NAMEPayroll and NAMEDoc from the schema files on first use.
# Usage: scripts/db.sh [NAME]   (NAME defaults to Melveto)
# Settings: VALRETRO_DB_DIR (default .db beside this folder), VALRETRO_DB_PORT (default 33306).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
dir="${VALRETRO_DB_DIR:-$root/.db}"
port="${VALRETRO_DB_PORT:-33306}"
name="${1:-Melveto}"
schema="$root/src/ValreTro/Database"
sock="$dir/mysqld.sock"
client() { mariadb --socket="$sock" -uroot "$@"; }

if [ ! -d "$dir/data/mysql" ]; then
  mkdir -p "$dir/data"
  mariadb-install-db --user="$(id -un)" --datadir="$dir/data" --auth-root-authentication-method=socket >"$dir/install.log" 2>&1
fi
if ! client -e "select 1" >/dev/null 2>&1; then
  mariadbd --user="$(id -un)" --datadir="$dir/data" --socket="$sock" --port="$port" --bind-address=127.0.0.1 \
    --pid-file="$dir/mysqld.pid" --log-error="$dir/error.log" --lower-case-table-names=1 \
    --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --skip-log-bin >>"$dir/error.log" 2>&1 &
  for _ in $(seq 60); do client -e "select 1" >/dev/null 2>&1 && break; sleep 1; done
  client -e "select 1" >/dev/null
  client -e "CREATE USER IF NOT EXISTS 'melveto'@'127.0.0.1' IDENTIFIED BY 'melveto';
             CREATE USER IF NOT EXISTS 'melveto'@'localhost' IDENTIFIED BY 'melveto';
             GRANT ALL ON *.* TO 'melveto'@'127.0.0.1'; GRANT ALL ON *.* TO 'melveto'@'localhost';"
fi
for part in "" Payroll Doc; do
  file="$schema/${part:-Main}.sql"
  [ -f "$file" ] || continue
  if [ -z "$(client -N -e "SHOW DATABASES LIKE '$name$part'")" ]; then
    client -e "CREATE DATABASE \`$name$part\`"
    client "$name$part" < "$file"
  fi
done
