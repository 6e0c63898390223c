#!/bin/bash
# Starts what the tests and the example use: PostgreSQL with the database $1 made anew from
# BusinessLayer/schema.sql (and any further SQL files given), and the mail server on 127.0.0.1:25 with
# a certificate for localhost that this machine (and so Mono) trusts.
set -euo pipefail
cd "$(dirname "$0")/.."
baza=${1:-biblioteka_test}
shift || true
pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
psql() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*"; }
psql "-c \"DO 'BEGIN CREATE ROLE biblioteka LOGIN PASSWORD ''biblioteka''; EXCEPTION WHEN duplicate_object THEN NULL; END'\""
psql "-c 'DROP DATABASE IF EXISTS $baza WITH (FORCE)' -c 'CREATE DATABASE $baza OWNER biblioteka'"
for plik in BusinessLayer/schema.sql "$@"; do
    PGPASSWORD=biblioteka command psql -q -v ON_ERROR_STOP=1 -h localhost -U biblioteka -d "$baza" -f "$plik"
done
if [ ! -f /usr/local/share/ca-certificates/pririmex-smtp.crt ]; then
    mkdir -p /etc/pririmex-smtp
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost -addext subjectAltName=DNS:localhost \
        -keyout /etc/pririmex-smtp/key.pem -out /etc/pririmex-smtp/cert.pem 2>/dev/null
    cp /etc/pririmex-smtp/cert.pem /usr/local/share/ca-certificates/pririmex-smtp.crt
    update-ca-certificates >/dev/null
fi
if ! (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; then
    nohup /usr/bin/python3 tests/smtp_server.py >/tmp/pririmex-smtp.log 2>&1 &
    for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null && break; sleep 0.2; done
fi
