#!/usr/bin/env bash
# Starts what Migracao needs here, then the program ("./run.sh") or the tests ("./run.sh test"):
# a display (Xvfb, where there is none), a private MariaDB on 127.0.0.1:3306 with the database
# bdsifat for the client's MySQL, and the SQL Server stand-in on 127.0.0.1:1433 for BancoGerencial.
set -euo pipefail
cd "$(dirname "$0")"
export LANG=pt_BR.UTF-8
data=$PWD/.data
export BANCOGERENCIAL_DB=$data/BancoGerencial.db
mkdir -p "$data"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 -screen 0 1600x1000x24 >"$data/xvfb.log" 2>&1 & pids+=($!)
  export DISPLAY=:99
fi

# The password is the one ConexaoCliente's connection string holds.
password='<password>'
mysql=(--no-defaults --datadir="$data/mysql" --socket="$data/mysql.sock")
fresh=
if [ ! -d "$data/mysql" ]; then
  mariadb-install-db "${mysql[@]}" --user=root >"$data/mysql.log" 2>&1
  fresh=1
fi
mariadbd "${mysql[@]}" --user=root --bind-address=127.0.0.1 --port=3306 --pid-file="$data/mysql.pid" >>"$data/mysql.log" 2>&1 & pids+=($!)
for _ in $(seq 60); do mariadb-admin --no-defaults --socket="$data/mysql.sock" ping >/dev/null 2>&1 && break; sleep 0.5; done
if [ -n "$fresh" ]; then
  mariadb --no-defaults --socket="$data/mysql.sock" -u root \
    -e "alter user root@localhost identified by '$password'; create database bdsifat;"
fi

dotnet build stubs/SqlServer -v q -nologo >"$data/build.log" || { cat "$data/build.log"; exit 1; }
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe src/BancoGerencial.sql "$BANCOGERENCIAL_DB" >"$data/sqlserver.log" 2>&1 & pids+=($!)
for _ in $(seq 60); do grep -q listening "$data/sqlserver.log" && break; sleep 0.5; done

if [ "${1:-}" = test ]; then
  dotnet test tests
else
  dotnet build src -v q -nologo >"$data/build.log" || { cat "$data/build.log"; exit 1; }
  mono src/bin/Debug/net48/Migracao.exe
fi
