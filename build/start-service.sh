#!/usr/bin/env bash
# Runs the scanning service (088_PrineMex) under Mono from the repo root, in the foreground until it
# is stopped (Ctrl+C or SIGTERM): bash build/start-service.sh
# Builds build/Service first; makes data/ralvorix.sdf from db/ when it is missing.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
[ -f data/ralvorix.sdf ] || bash build/newdb.sh data/ralvorix.sdf
built="$(dotnet build build/Service/Service.csproj -nologo -v q -clp:ErrorsOnly)" || { echo "$built" >&2; exit 1; }
exec mono build/Service/bin/PrineMexService.exe "$@"
