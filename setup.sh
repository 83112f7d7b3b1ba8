#!/usr/bin/env bash
# Installs what DBMeasure needs on Debian (as root), starts MariaDB and PostgreSQL, and creates
# the database dbmeasure, its user and the tables that conf.txt and the code name. It can be
# run again.
set -euo pipefail
cd "$(dirname "$0")"

export DEBIAN_FRONTEND=noninteractive
apt-get update -q
apt-get install -y -q mono-devel libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil \
  xvfb xauth unixodbc odbc-mariadb odbc-postgresql mariadb-server postgresql

service mariadb start
service postgresql start

mariadb -e "CREATE DATABASE IF NOT EXISTS dbmeasure;
  CREATE USER IF NOT EXISTS 'dbmeasure'@'localhost' IDENTIFIED BY 'dbmeasure';
  GRANT ALL ON dbmeasure.* TO 'dbmeasure'@'localhost';"
mariadb dbmeasure < db/mysql.sql

su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
SELECT 'CREATE ROLE dbmeasure LOGIN PASSWORD ''dbmeasure''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'dbmeasure')\gexec
SELECT 'CREATE DATABASE dbmeasure OWNER dbmeasure' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'dbmeasure')\gexec
SQL
PGPASSWORD=dbmeasure psql -q -v ON_ERROR_STOP=1 -h localhost -U dbmeasure dbmeasure -f db/postgresql.sql
