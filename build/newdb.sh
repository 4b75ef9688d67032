#!/usr/bin/env bash
# Makes a new database file from db/*.sql: bash build/newdb.sh data/ralvorix.sdf
set -euo pipefail
[ $# -eq 1 ] || { echo "usage: $0 <file.sdf>" >&2; exit 2; }
root="$(cd "$(dirname "$0")/.." && pwd)"
file="$(realpath -m "$1")"
mkdir -p "$(dirname "$file")"
out="$(dotnet build "$root/stubs/SqlServerCe/System.Data.SqlServerCe.csproj" -nologo -v q -clp:ErrorsOnly 2>&1)" || { echo "$out" >&2; exit 1; }
CREATE_CSX="$root/db/create.csx" csharp -r:"$root/stubs/SqlServerCe/bin/Debug/System.Data.SqlServerCe.dll" \
  -r:/usr/lib/mono/4.5/Mono.Data.Sqlite.dll -r:System.Data -s "$root/db/create.csx" "$file"
