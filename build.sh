#!/usr/bin/env bash
# Builds every part in the build (Torvivia.sln) and runs all test projects under Mono and Xvfb.
# Prints "N passed, N failed" last; exits non-zero on a build error or a failed test.
set -uo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Torvivia.sln -nologo -v:q -clp:ErrorsOnly || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }
runner="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)"
passed=0; failed=0; status=0
mkdir -p out
for dll in tests/*/bin/Debug/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  rm -f "out/$name.xml"
  xvfb-run -a mono "$runner" "$dll" -noshadow -xml "out/$name.xml" || status=1
  p=$(grep -o 'passed="[0-9]*"' "out/$name.xml" | head -1 | grep -o '[0-9]*'); f=$(grep -o 'failed="[0-9]*"' "out/$name.xml" | head -1 | grep -o '[0-9]*')
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-1}))
done
[ "$failed" -gt 0 ] && status=1
echo "$passed passed, $failed failed"
exit $status
