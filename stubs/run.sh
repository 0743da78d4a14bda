#!/usr/bin/env bash
# Builds everything, makes a certificate for localhost that only the app's processes trust,
# starts the stand-ins (clock web service, and for start the sign-in server, which the tests start
# and stop themselves), then runs the host (start) or the tests (test), and stops them again.
#   bash stubs/run.sh start    the app in the console host
#   bash stubs/run.sh test     the tests
set -euo pipefail
cd "$(dirname "$0")/.."
mode=${1:-start}
state=${IXLANIX_STATE:-$PWD/.data}
port=${CLOCKSERVICE_PORT:-5443}
signin_port=${SIGNIN_PORT:-5446}
mkdir -p "$state/cert"

dotnet build IxlaNix.sln -nologo -v q -clp:ErrorsOnly >&2
(cd stubs/SignIn && npm ci --no-audit --no-fund --loglevel=error >&2)

cert=$state/cert/localhost.pem
key=$state/cert/localhost.key
if [ ! -f "$cert" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$key" -out "$cert" -days 365 \
    -subj /CN=localhost -addext "subjectAltName=DNS:localhost" 2>/dev/null
fi
# The app's processes trust this certificate (and nothing else needs trusting here).
export SSL_CERT_FILE=$cert

pids=()
trap 'kill "${pids[@]}" 2>/dev/null || true' EXIT

ASPNETCORE_URLS=https://localhost:$port \
ASPNETCORE_Kestrel__Certificates__Default__Path=$cert \
ASPNETCORE_Kestrel__Certificates__Default__KeyPath=$key \
CLOCKSERVICE_DATA=${CLOCKSERVICE_DATA:-$state/service} \
CLOCKSERVICE_SIGNIN_AUTHORITY=http://localhost:$signin_port \
  dotnet stubs/ClockService/bin/Debug/net10.0/ClockService.dll &
pids+=($!)
export SIGNIN_PORT=$signin_port
if [ "$mode" = start ]; then
  node stubs/SignIn/server.js &
  pids+=($!)
fi

for _ in $(seq 1 60); do
  curl -sf --cacert "$cert" -X POST -d '{}' "https://localhost:$port/service/Online" >/dev/null \
    && { [ "$mode" != start ] || curl -sf "http://localhost:$signin_port/.well-known/openid-configuration" >/dev/null; } && break
  sleep 0.5
done

export IXLANIX_SERVICE=localhost:$port/service
case $mode in
  start)
    export IXLANIX_DATA=${IXLANIX_DATA:-$state/phone}
    dotnet stubs/Host/bin/Debug/net10.0/IxlaNix.Host.dll
    ;;
  test)
    export IXLANIX_HOST=$PWD/stubs/Host/bin/Debug/net10.0/IxlaNix.Host.dll
    export SIGNIN_SERVER=$PWD/stubs/SignIn/server.js
    export CLOCKSERVICE_DATA=${CLOCKSERVICE_DATA:-$state/service}
    dotnet test tests/IxlaNix.Tests/IxlaNix.Tests.csproj -nologo --no-build
    ;;
esac
