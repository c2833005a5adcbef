#!/bin/bash
# Builds the site and serves it on http://127.0.0.1:$PORT/ (default 8080) until stopped:
# fastcgi-mono-server4 on 127.0.0.1:$FCGI_PORT behind nginx. Stopping this script stops both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}
dotnet build src/BRABERO.csproj -nologo -v q
RUN=$(mktemp -d)
sed -e "s|@PORT@|$PORT|; s|@FCGI_PORT@|$FCGI_PORT|; s|@ROOT@|$PWD/src|; s|@RUN@|$RUN|g" nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FCGI_PORT &
FCGI=$!
nginx -p "$RUN" -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $NGINX $FCGI 2>/dev/null; rm -rf "$RUN"; exit' INT TERM EXIT
echo "Serving http://127.0.0.1:$PORT/"
wait
