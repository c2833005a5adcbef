#!/bin/bash
# Builds, starts the site on a test port, runs the tests against it, then stops the site.
cd "$(dirname "$0")"
PORT=${TEST_PORT:-8180}
dotnet build src/BRABERO.csproj -nologo -v q || exit 1
PORT=$PORT ./start.sh > test-site.log 2>&1 &
SITE=$!
for i in $(seq 60); do
	curl -sf -o /dev/null "http://127.0.0.1:$PORT/Default.htm" && break
	sleep 1
done
SITE_URL="http://127.0.0.1:$PORT/" dotnet test tests/
STATUS=$?
kill $SITE
wait $SITE
exit $STATUS
