#!/usr/bin/env bash
# Runs the log gathering tool (022_RalvorixGatherLogs) under Mono:
#   bash build/start-gatherlogs.sh <install folder> [<agent folder>] [switches, see -h]
# The tool finds these folders in the registry; under Mono that is Mono's own registry (/etc/mono/registry),
# so they are set there first: INSTALLDIR under HKLM\SOFTWARE\Ralvorix and under the agent's uninstall key.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
built="$(dotnet build "$root/build/GatherLogs/GatherLogs.csproj" -nologo -v q -clp:ErrorsOnly)" || { echo "$built" >&2; exit 1; }
set_dir() { csharp -e "Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@\"$1\").SetValue(\"INSTALLDIR\", @\"$(realpath "$2")\");"; }
set_dir 'SOFTWARE\Ralvorix' "$1"; shift
if [[ $# -gt 0 && $1 != -* ]]; then set_dir 'SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{B057A10A-E927-4BF5-AAD3-000000000000}' "$1"; shift; fi
export MONO_IOMAP=all # the tool names files under the install folder with Windows separators (SqlLocalDB\Log)
exec mono "$root/build/GatherLogs/bin/RalvorixGatherLogs.exe" "$@"
