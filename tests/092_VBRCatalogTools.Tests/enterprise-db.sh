#!/usr/bin/env bash
# Starts the PostgreSQL clusters of this machine and makes the enterprise database that 092's tests use
# (role cyleno, password cyleno, database CylenoBackupReporting, schema 092_VBRCatalogTools/sql/enterprise.sql).
set -e
schema=${1:-$(dirname "$0")/sql/enterprise.sql}
pg_lsclusters -h | while read -r version cluster port status rest; do
    [ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start
done
runuser -u postgres -- psql -qc "DO \$\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'cyleno') THEN CREATE ROLE cyleno LOGIN PASSWORD 'cyleno'; END IF; END\$\$;"
runuser -u postgres -- psql -Atqc "SELECT 1 FROM pg_database WHERE datname = 'CylenoBackupReporting'" | grep -q 1 \
    || runuser -u postgres -- createdb -O cyleno CylenoBackupReporting
PGPASSWORD=cyleno psql -h localhost -U cyleno -d CylenoBackupReporting -qf "$schema"
