#!/usr/bin/env bash
# Builds everything and runs the tests under Mono and Xvfb against the private MariaDB.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh ValreTroTest
dotnet build ValreTro.sln
MONO_IOMAP=all xvfb-run -a dotnet test ValreTro.sln --no-build
