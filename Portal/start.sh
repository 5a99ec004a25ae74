#!/bin/sh
# Builds the portal (this folder) and its backend stand-in (stubs/Backend) and serves both with stubs/WebHost on
# 127.0.0.1: the backend on 8090 (the address web.config's PriroRia.CxWebService names), the portal on 8080.
# With ADMIN_PASSWORD set, the first run makes the backend's first administrator ADMIN_USER (default
# admin@example.com) on the empty database. Open http://127.0.0.1:8080/login.aspx and sign in with them
# ("Application" authentication).
set -e
cd "$(dirname "$0")/.."
dotnet build Portal/Portal.csproj
dotnet build stubs/Backend/CreateAdmin/CreateAdmin.csproj
dotnet build stubs/WebHost/WebHost.csproj
export MONO_IOMAP=all
if [ -n "${ADMIN_PASSWORD:-}" ]; then
    mono stubs/Backend/CreateAdmin/bin/Debug/net48/CreateAdmin.exe stubs/Backend "${ADMIN_USER:-admin@example.com}" "$ADMIN_PASSWORD" || true
fi
mono stubs/WebHost/bin/Debug/net48/WebHost.exe stubs/Backend / 8090 &
BACKEND=$!
trap 'kill $BACKEND' EXIT INT TERM
mono stubs/WebHost/bin/Debug/net48/WebHost.exe Portal / 8080
