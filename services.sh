#!/bin/bash
# Installs what the program needs, loads the database fresh from db/schema.sql into PostgreSQL
# on localhost, and starts CUPS with the virtual PDF printer as the default printer. Run as root.
set -e
cd "$(dirname "$0")"
need=
for p in mono-complete postgresql xvfb xauth cups printer-driver-cups-pdf poppler-utils xdotool; do
    dpkg -s $p >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
service postgresql start
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\" -c 'drop database if exists oesrt' -c 'create database oesrt'"
su postgres -c "psql -q -v ON_ERROR_STOP=1 -d oesrt" < db/schema.sql
lpstat -r | grep -q 'is running' || cupsd
until lpstat -r | grep -q 'is running'; do sleep 1; done
lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
