#!/usr/bin/env bash
# Installs (apt) and starts MariaDB if needed, loads db/online.sql, and builds
# Assets/StreamingAssets/local.db from db/local.sql. Safe to run again.
set -e
cd "$(dirname "$0")/.."

missing=""
command -v mariadbd >/dev/null 2>&1 || [ -x /usr/sbin/mariadbd ] || missing="$missing mariadb-server"
command -v sqlite3 >/dev/null 2>&1 || missing="$missing sqlite3"
if [ -n "$missing" ]; then
	apt-get update -q
	DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
	service mariadb start >/dev/null
	for i in $(seq 1 30); do
		mariadb-admin ping >/dev/null 2>&1 && break
		sleep 1
	done
fi

mariadb < db/online.sql

mkdir -p Assets/StreamingAssets
rm -f Assets/StreamingAssets/local.db
sqlite3 Assets/StreamingAssets/local.db < db/local.sql
