#!/usr/bin/env bash
# Builds the program, its stand-ins and the tests, runs every test under Mono on a virtual
# display, and prints the closing line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"

if ! dotnet build tests/ZalteNor.Tests/ZalteNor.Tests.csproj -nologo -v q; then
  echo "build failed"
  echo "0 passed, 1 failed"
  exit 1
fi

runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
cd tests/ZalteNor.Tests/bin/Debug
rm -f results.xml # a run that crashes must not report an earlier run's results
MONO_IOMAP=all timeout 3000 xvfb-run -a -s "-screen 0 1400x900x24" \
  mono "$runner" ZalteNor.Tests.dll -noappdomain -xml results.xml
rc=$?

if [ -f results.xml ]; then
  python3 - <<'PY'
import xml.etree.ElementTree as ET
r = ET.parse("results.xml").getroot()
p = f = 0
for a in r.iter("assembly"):
    p += int(a.get("passed", 0)); f += int(a.get("failed", 0)) + int(a.get("errors", 0))
print(f"{p} passed, {f} failed")
PY
else
  echo "0 passed, 1 failed"
  [ $rc -eq 0 ] && rc=1
fi
exit $rc
