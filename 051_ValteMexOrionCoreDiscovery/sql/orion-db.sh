#!/usr/bin/env bash
# Starts the PostgreSQL clusters of this machine and makes the product's database that the discovery parts use
# (role valtemex, password valtemex, database ValteMexOrion, schema discovery.sql beside this script).
set -e
schema=${1:-$(dirname "$0")/discovery.sql}
pg_lsclusters -h | while read -r version cluster port status rest; do
    [ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start
done
runuser -u postgres -- psql -qc "DO \$\$BEGIN IF NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'valtemex') THEN CREATE ROLE valtemex LOGIN PASSWORD 'valtemex'; END IF; END\$\$;"
runuser -u postgres -- psql -Atqc "SELECT 1 FROM pg_database WHERE datname = 'ValteMexOrion'" | grep -q 1 \
    || runuser -u postgres -- createdb -O valtemex ValteMexOrion
PGPASSWORD=valtemex psql -h localhost -U valtemex -d ValteMexOrion -v ON_ERROR_STOP=1 -qf "$schema"
