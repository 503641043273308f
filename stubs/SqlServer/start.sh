#!/usr/bin/env bash
# Starts the SQL Server stand-in: MariaDB as root with its own datadir and socket, the databases
# with the schema files that the parts ship, then the TDS endpoint on 127.0.0.1 (port
# CAMELOT_SQL_PORT, default 1433) in the background. Returns once both answer.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
top=$(cd "$here/../.." && pwd)
dir=${CAMELOT_DB_DIR:-/tmp/camelot-mariadb}
port=${CAMELOT_SQL_PORT:-1433}
sock=$dir/mysqld.sock
options="--lower-case-table-names=1 --character-set-server=utf8mb4 --collation-server=utf8mb4_polish_ci"
mkdir -p "$dir"

if ! mariadb-admin --socket="$sock" ping >/dev/null 2>&1; then
	[ -d "$dir/data/mysql" ] || mariadb-install-db --user=root --datadir="$dir/data" --skip-test-db $options >"$dir/install.log" 2>&1
	mariadbd --user=root --datadir="$dir/data" --socket="$sock" --pid-file="$dir/mysqld.pid" \
		--skip-networking --skip-grant-tables $options --log-error="$dir/mysqld.log" &
	for _ in $(seq 120); do mariadb-admin --socket="$sock" ping >/dev/null 2>&1 && break; sleep 0.5; done
fi

# One MariaDB database per SQL Server database name, with the schemas of the parts using it.
load() {
	local db=$1; shift
	mariadb --socket="$sock" -e "CREATE DATABASE IF NOT EXISTS \`$db\`"
	for f in "$@"; do mariadb --socket="$sock" "$db" < "$f"; done
}
load camelot "$top"/Milanix.DataComponents/sql/*.sql "$top"/Bralerio.RCP/sql/*.sql "$top"/Bralerio.PelvaFen/sql/DMDataSet.sql
load zaklad2007 "$top"/Milanix.DataComponents/sql/*.sql "$top"/Bralerio.PelvaFen/sql/DMDataSet.sql
load Bralerio "$top"/Milanix.DataComponents/sql/*.sql "$top"/Bralerio.PelvaFen/sql/DMDataSet.sql
load nexo "$top"/Bralerio.PelvaFen/sql/NEXO.sql
load prometeus "$top"/Bralerio.PelvaFen/sql/Prometeus.sql

if ! (echo >"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
	dotnet build "$here/SqlServer.csproj" -c Release -o "$dir/bin" >"$dir/build.log" 2>&1 || { cat "$dir/build.log"; exit 1; }
	nohup dotnet "$dir/bin/SqlServer.dll" --port "$port" --socket "$sock" >"$dir/sqlserver.log" 2>&1 &
	for _ in $(seq 120); do (echo >"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.5; done
fi
(echo >"/dev/tcp/127.0.0.1/$port") 2>/dev/null || { cat "$dir/sqlserver.log"; exit 1; }
echo "SQL Server stand-in ready on 127.0.0.1,$port"
