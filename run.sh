#!/usr/bin/env bash
# Funds View site: "bash run.sh start" installs what is missing, loads the stand-in database, serves the site and leaves it running;
# "bash run.sh test" does the same, runs the tests against it and stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
PKGS="mono-fastcgi-server4 mono-mcs nginx-light postgresql unixodbc odbc-postgresql curl"
PORT=${PORT:-8087}
RUN=${TMPDIR:-/tmp}/fundsview-$PORT
export SITE_URL="http://localhost:$PORT/FundsViewAdv.aspx"
SAMPLE_URL="$SITE_URL?UserId=USERA&GroupId=GRP1&DealerCode=DLRA&GroupCode=GCA&Key=KEYA"

start() {
  dpkg -s $PKGS > /dev/null 2>&1 || { apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $PKGS; }
  service postgresql start
  (cd / && su postgres -c "psql -q -v ON_ERROR_STOP=1") <<'SQL'
DROP DATABASE IF EXISTS fundsview;
DROP ROLE IF EXISTS fundsview;
CREATE ROLE fundsview LOGIN PASSWORD 'fundsview';
CREATE DATABASE fundsview OWNER fundsview;
SQL
  PGPASSWORD=fundsview psql -q -h localhost -U fundsview -d fundsview -v ON_ERROR_STOP=1 -f stubs/backoffice.sql
  mkdir -p "$RUN"
  cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$((PORT + 1));
    }
  }
}
CONF
  fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$((PORT + 1)) > "$RUN/mono.log" 2>&1 &
  echo $! > "$RUN/mono.pid"
  nginx -c "$RUN/nginx.conf"
  # The first request compiles the site.
  curl -sf --retry 30 --retry-connrefused --retry-all-errors --retry-delay 2 -o /dev/null "$SAMPLE_URL"
  echo "Funds View: $SAMPLE_URL"
}

stop() {
  nginx -c "$RUN/nginx.conf" -s stop || true
  kill "$(cat "$RUN/mono.pid")" || true
  service postgresql stop
}

case "${1:-}" in
  start) start ;;
  test)
    start
    trap stop EXIT
    dotnet restore tests --source /opt/nuget/packages
    rc=0
    dotnet test tests --no-restore 2>&1 | tee "$RUN/test.log" || rc=$?
    # The closing line CI reads: "N passed, N failed".
    sed -nE 's/.*Failed: +([0-9]+), Passed: +([0-9]+).*/\2 passed, \1 failed/p' "$RUN/test.log"
    exit $rc
    ;;
  *) echo "usage: bash run.sh start|test" >&2; exit 2 ;;
esac
