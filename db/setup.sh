#!/usr/bin/env bash
# Creates the program's database (named by DORRENOR_DB, default dorrenor) and loads the SQL Server
# stand-in's functions (stubs/SqlServer/*.sql), then the schema, views, procedures and seed data (db/*.sql).
set -euo pipefail
here=$(cd "$(dirname "$0")/.." && pwd)
db=${DORRENOR_DB:-dorrenor}
psql_su() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }
psql_su -d postgres -c "do \$\$ begin if not exists (select from pg_roles where rolname='dorrenor') then create role dorrenor login password 'dorrenor'; end if; end \$\$;"
psql_su -d postgres -c "drop database if exists $db with (force);"
psql_su -d postgres -c "create database $db owner dorrenor encoding 'UTF8' template template0;"
for f in "$here"/stubs/SqlServer/*.sql "$here"/db/*.sql; do
  [ -e "$f" ] || continue
  PGPASSWORD=dorrenor psql -h 127.0.0.1 -U dorrenor -d "$db" -v ON_ERROR_STOP=1 -q -f "$f"
done
