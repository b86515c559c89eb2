#!/bin/bash
# すべてのテストを実行する: PostgreSQLを起動し、Xvfbの上でテストを実行する
set -e
cd "$(dirname "$0")"
read -r version cluster port status rest < <(pg_lsclusters -h | head -n 1)
if [ "$status" != "online" ]; then
    pg_ctlcluster "$version" "$cluster" start
fi
su postgres -c "psql -q -c \"ALTER ROLE postgres PASSWORD 'postgres'\""
xvfb-run -a dotnet test tests/Common.Tests.csproj
