#!/usr/bin/env bash
# Builds the site, prepares the database and serves src/ with fastcgi-mono-server4 behind nginx.
# "./start.sh stop" stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p .run
[ -f .run/fastcgi.pid ] && kill "$(cat .run/fastcgi.pid)" 2>/dev/null && rm .run/fastcgi.pid || true
[ -f .run/nginx.pid ] && nginx -p "$PWD/" -c deploy/nginx.conf -e .run/nginx-error.log -s quit 2>/dev/null || true
[ "${1:-}" = stop ] && exit 0

dotnet build src/EMR.csproj -nologo -v q
bash db/setup.sh
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nginx -p "$PWD/" -c deploy/nginx.conf -e .run/nginx-error.log
page="http://127.0.0.1:8080/Emr_opconsult.aspx?pt_no=P1&VisitDate=14/12/2026&DoCode=D1"
for _ in $(seq 60); do curl -sf -o /dev/null "$page" && break; sleep 1; done
echo "Serving $page"
