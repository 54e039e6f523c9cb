#!/usr/bin/env bash
# Starts the site: builds it, makes web/App_Data/site.db from schema.sql when it is missing, then
# starts the licence server stand-in (stubs/licence_server.py), fastcgi-mono-server4 with
# http_proxy pointing at the stand-in, and nginx on 127.0.0.1:8080. Files of the run go to .run/.
set -euo pipefail
cd "$(dirname "$0")"
run="$PWD/.run"
mkdir -p "$run/tmp"
dotnet build src
[ -f web/App_Data/site.db ] || sqlite3 web/App_Data/site.db < web/App_Data/schema.sql
nohup python3 stubs/licence_server.py 8081 > "$run/licence.log" 2>&1 &
http_proxy=http://127.0.0.1:8081 nohup fastcgi-mono-server4 --applications=/:"$PWD/web/" --socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
nginx -p "$run/" -c "$PWD/nginx.conf"
echo "The site is at http://127.0.0.1:8080/"
