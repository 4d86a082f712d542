#!/bin/bash
# Builds both parts, starts the SQL Server stand-in, fastcgi-mono-server4 and nginx, and serves
# http://127.0.0.1:8080/Default.aspx until stopped; given a command, runs it once the page answers, then stops.
cd "$(dirname "$0")"
site=$PWD/002_TestCompositeControls/src/TestCompositeControls
dotnet build "$site" || exit 1
trap 'kill $(jobs -p) 2>/dev/null' EXIT
python3 stubs/tds.py "$site/App_Data/employee.sql" &
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 &
nginx -c "$PWD/nginx.conf" &
curl -sf --retry 60 --retry-all-errors --retry-delay 1 -o /dev/null http://127.0.0.1:8080/Default.aspx || exit 1
if [ $# = 0 ]; then wait; else "$@"; fi
