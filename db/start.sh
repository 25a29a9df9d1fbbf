#!/bin/bash
# Starts PostgreSQL 15 on this machine (installing it where missing) and makes the MedAP database
# anew from db/MedAP.sql. Database, port, user and password are read from the MAPEntities
# connection string in src/App.config, the one place that holds them. Run as root.
set -euo pipefail
cd "$(dirname "$0")/.."

conn=$(grep -o 'provider connection string=&quot;[^&]*' src/App.config)
setting() { echo "${conn#*&quot;}" | tr ';' '\n' | sed -n "s/^$1=//p"; }
DB=$(setting Database); PORT=$(setting Port); DBUSER=$(setting Username); PASSWORD=$(setting Password)

if [ ! -x /usr/lib/postgresql/15/bin/postgres ]; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql-15
fi
pg_lsclusters -h | grep -q '^15 \+main ' || pg_createcluster 15 main
if [ "$(pg_conftool -s 15 main show port)" != "$PORT" ]; then
    pg_conftool 15 main set port "$PORT"
    if pg_ctlcluster 15 main status >/dev/null 2>&1; then pg_ctlcluster 15 main restart; fi
fi
pg_ctlcluster 15 main status >/dev/null 2>&1 || pg_ctlcluster 15 main start

runuser -u postgres -- psql -p "$PORT" -X -q -v ON_ERROR_STOP=1 -v db="$DB" -v usr="$DBUSER" -v pwd="$PASSWORD" <<'SQL'
SET client_min_messages TO warning;
SELECT format('CREATE ROLE %I LOGIN', :'usr') WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = :'usr') \gexec
SELECT format('ALTER ROLE %I PASSWORD %L', :'usr', :'pwd') \gexec
DROP DATABASE IF EXISTS :"db" WITH (FORCE);
CREATE DATABASE :"db" OWNER :"usr" ENCODING 'UTF8' TEMPLATE template0;
SQL
PGPASSWORD="$PASSWORD" psql -h localhost -p "$PORT" -U "$DBUSER" -d "$DB" -X -q -v ON_ERROR_STOP=1 -f db/MedAP.sql
echo "database $DB ready on localhost:$PORT"
