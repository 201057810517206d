#!/usr/bin/env bash
# Starts the app with its stand-ins: the LaundryServer (web service and portal) on 127.0.0.1, then
# the launch example, with the web view's host rules, the service address and the server's
# certificate trusted through SSL_CERT_FILE. Arguments are launch extras, e.g. key_flag=0 key_uidlav=...
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORT:-5443}
pem=$(mktemp -u /tmp/laundry-server-XXXX.pem)
dotnet build examples/Launch -v q -nologo >/dev/null && dotnet build stubs/LaundryServer -v q -nologo >/dev/null
dotnet run --no-build --project stubs/LaundryServer -- --port "$port" --cert "$pem" >/dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 100); do [ -s "$pem" ] && break; sleep 0.1; done
SSL_CERT_FILE=$pem WEBVIEW_HOST_RULES="MAP laundry-portal.example 127.0.0.1:$port" \
DRYCLEANAPP_SERVICE_URL="https://127.0.0.1:$port/WebServices/DryCleanAppService.svc" \
    dotnet run --no-build --project examples/Launch -- "$@"
