#!/usr/bin/env bash
# Starts PostgreSQL when it is down, creates the role and database emr and loads the schema. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
pg_lsclusters --no-header | grep -q online || pg_ctlcluster 15 main start
as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtAc "$1"; }
[ "$(as_postgres "SELECT 1 FROM pg_roles WHERE rolname = 'emr'")" = 1 ] || as_postgres "CREATE ROLE emr LOGIN PASSWORD 'emr'"
[ "$(as_postgres "SELECT 1 FROM pg_database WHERE datname = 'emr'")" = 1 ] || as_postgres "CREATE DATABASE emr OWNER emr"
PGPASSWORD=emr psql -h localhost -U emr -d emr -v ON_ERROR_STOP=1 -q -f schema.sql
