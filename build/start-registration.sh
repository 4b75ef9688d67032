#!/usr/bin/env bash
# Starts the registration tool (041_part) under Mono; under xvfb-run where there is no display.
set -euo pipefail
cd "$(dirname "$0")/.."
exe=build/Registration/bin/Debug/Registration.exe
[ -f "$exe" ] || dotnet build build/Registration/Registration.csproj -nologo -v q -clp:ErrorsOnly
if [ -n "${DISPLAY:-}" ]; then
	exec mono "$exe"
fi
exec xvfb-run -a mono "$exe"
