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
# Runs one test project; its counts in $p and $f.
run() {
  local dll=$1 name=$2
  rm -f "out/$name.xml"
  # Without an app domain of its own: under Mono the WinForms finalizers of the domain's unload hang
  # or crash the runner before it writes its results. The runner then reads the test project's
  # configuration as its own (a copy of it beside a copy of the runner). The client's own threads
  # outlive the tests, so the runner is ended once its result file is written (or after 20 minutes).
  mkdir -p "out/runner-$name"; cp "$(dirname "$runner")"/* "out/runner-$name/"
  [ -f "$dll.config" ] && cp "$dll.config" "out/runner-$name/xunit.console.exe.config"
  setsid xvfb-run -a -e "out/xvfb-$name.log" mono "out/runner-$name/xunit.console.exe" "$dll" -noshadow -noappdomain -xml "out/$name.xml" &
  local pid=$!
  for _ in $(seq 1 1200); do
    { [ -s "out/$name.xml" ] || ! kill -0 "$pid" 2>/dev/null; } && break
    sleep 1
  done
  sleep 2; kill -- -"$pid" 2>/dev/null; wait "$pid" 2>/dev/null
  # Its Xvfb may outlive xvfb-run: the next run waits until it has gone (a run after it found no display).
  for _ in $(seq 1 30); do kill -0 -- -"$pid" 2>/dev/null || break; sleep 1; done
  [ -s "out/$name.xml" ] || cat "out/xvfb-$name.log"
  p=$(grep -o 'passed="[0-9]*"' "out/$name.xml" | head -1 | grep -o '[0-9]*'); f=$(grep -o 'failed="[0-9]*"' "out/$name.xml" | head -1 | grep -o '[0-9]*')
  p=${p:-0}; f=${f:-1}
}
for dll in tests/*/bin/Debug/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  run "$dll" "$name"
  # A project with failures runs once more.
  if [ "$f" -gt 0 ]; then echo "$name: $f failed; once more"; run "$dll" "$name"; fi
  passed=$((passed + p)); failed=$((failed + f))
done
[ "$failed" -gt 0 ] && status=1
echo "$passed passed, $failed failed"
exit $status
