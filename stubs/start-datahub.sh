#!/usr/bin/env bash
# Stand-in for the Datahub SQL Server: installs PostgreSQL from Debian's packages when it is missing,
# starts it, gives the postgres user the password 'postgres', and creates the database DatahubConfig
# afresh from datahub.sql beside this script.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)

if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
version=$(ls /usr/lib/postgresql | sort -n | tail -n 1)
pg_lsclusters -h | grep -q "^$version main" || pg_createcluster "$version" main
pg_ctlcluster "$version" main status >/dev/null || pg_ctlcluster "$version" main start

psql_as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }
psql_as_postgres -c "ALTER USER postgres PASSWORD 'postgres'"
psql_as_postgres -c 'DROP DATABASE IF EXISTS "DatahubConfig" WITH (FORCE)'
psql_as_postgres -c 'CREATE DATABASE "DatahubConfig"'
psql_as_postgres -d DatahubConfig < "$here/datahub.sql"
echo "Datahub stand-in ready: Host=127.0.0.1;Username=postgres;Password=postgres;Database=DatahubConfig"
