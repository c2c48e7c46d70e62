#!/usr/bin/env bash
# Runs the example on the stand-ins: the SQL Server stand-in with this folder's seed data, and the
# host stand-in's settings. Usage: bash examples/run.sh "SELECT ..." (build first; needs a display).
set -eu
here=$(cd "$(dirname "$0")" && pwd)
port=${PORT:-14330}
exec 3< <(exec python3 "$here/../stubs/sqlserver/tds_server.py" "$port" "$here/seed.sql")
server=$!
trap 'kill $server' EXIT
read -r _ <&3 # "listening on ..."
export LANLAFEN_USER_ID=1 LANLAFEN_USER_NAME=example LANLAFEN_WORKSPACE_ID=1
export LANLAFEN_RIGHTS="1:2:0 1:2:1"
export LANLAFEN_WORKSPACE_CONNECTION="Server=127.0.0.1,$port;Database=Workspace;User Id=sa;Password=stand-in"
mono "$here/bin/Debug/net48/DotNetPluginCommon.Example.exe" "$1"
