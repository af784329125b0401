#!/usr/bin/env bash
# Starts the program: the private MariaDB (creating its databases on first use), then ValreTro.exe
# under Mono from the folder that holds loginMelveto.xml (default: the build's output folder).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
bash "$root/scripts/db.sh"
dir="${1:-$root/src/ValreTro/bin/Debug/net48}"
[ -f "$dir/ValreTro.exe" ] || dotnet build "$root/src/ValreTro/ValreTro.csproj" >/dev/null
cp -n "$root/src/ValreTro/loginMelveto.xml" "$dir/" 2>/dev/null || true
cd "$dir"
MONO_IOMAP=all exec mono "$dir/ValreTro.exe"
