#!/usr/bin/env bash
# Starts the connection settings tool (015_Properties) on the LsAppServer.exe.config and/or
# ClassicLogon.exe.config in the current folder; arguments go to the tool (e.g. `decrypt`).
# The tool looks for them in Uploads\RalvorixWebconsole\wwwroot\ under its own folder, so it runs from a
# scratch folder whose Uploads/RalvorixWebconsole/wwwroot is the current folder.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
dotnet build "$root/build/ConnectionSettings/ConnectionSettings.csproj" -nologo -v q -clp:ErrorsOnly >&2
run="$(mktemp -d)"
trap 'rm -rf "$run"' EXIT
cp "$root/build/ConnectionSettings/bin/Debug/ConnectionSettings.exe" "$run/"
mkdir -p "$run/Uploads/RalvorixWebconsole"
ln -s "$PWD" "$run/Uploads/RalvorixWebconsole/wwwroot"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then mono "$run/ConnectionSettings.exe" "$@"; else xvfb-run -a mono "$run/ConnectionSettings.exe" "$@"; fi
