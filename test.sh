#!/usr/bin/env bash
# Builds and runs every test, with the MongoDB stand-in of stubs/mongo started on 127.0.0.1 while they run.
set -e
cd "$(dirname "$0")"
[ -d stubs/mongo/node_modules ] || (cd stubs/mongo && npm ci --ignore-scripts --no-audit --no-fund)

export MONGO_PORT=${MONGO_PORT:-27017}
export MONGO_URL=mongodb://127.0.0.1:$MONGO_PORT
node stubs/mongo/server.mjs > /dev/null &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$MONGO_PORT) 2>/dev/null
do
    kill -0 $server
    sleep 0.2
done

dotnet test
