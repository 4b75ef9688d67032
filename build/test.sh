#!/usr/bin/env bash
# Builds every program and runs all tests under Mono (xunit's console runner, Xvfb for Windows Forms).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Program.slnx -nologo -v q -clp:ErrorsOnly
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
mkdir -p tests/bin/results
status=0
xvfb-run -a mono "$runner" tests/bin/Tests.dll -parallel none -noshadow -xml tests/bin/results/results.xml "$@" || status=$?
# the plain closing line
python3 - <<'PY'
import xml.etree.ElementTree as E
a = E.parse("tests/bin/results/results.xml").getroot().find("assembly")
print(f"{int(a.get('passed'))} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed, {int(a.get('skipped'))} skipped")
PY
exit $status
