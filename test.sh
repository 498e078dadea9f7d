#!/usr/bin/env bash
# Installs what a new machine lacks (a font with Chinese characters among it), starts PostgreSQL, loads a fresh database, builds everything and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in mono-devel xvfb libgdiplus postgresql fonts-wqy-microhei; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
pg_lsclusters -h | grep -q online || pg_ctlcluster "$(pg_lsclusters -h | awk 'NR==1{print $1}')" main start
export MONO_IOMAP=all
# Mono's test host has been seen to crash now and then in a run of many forms (libgdiplus freeing a font in its
# finalizer thread), and a CI run once ran out of time in these tests: a test that runs for more than three minutes
# ends the test host, which is then reported as crashed, with the name of that test.
# Such a run (and only such a run) is made again on a fresh database, up to three runs in all.
for try in 1 2 3; do
  db/setup.sh
  status=0
  xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test DORRENOR.slnx --blame-hang-timeout 3m --blame-hang-dump-type none 2>&1 | tee /tmp/dorrenor-test.log || status=$?
  grep -q "Test host process crashed" /tmp/dorrenor-test.log && [ "$try" != 3 ] || break
done
awk '/Failed: +[0-9]+, Passed: +[0-9]+/ { gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Failed:") f += $(i+1); if ($i == "Passed:") p += $(i+1) } }
     END { print "Tests: " p " passed, " f " failed" }' /tmp/dorrenor-test.log
exit $status
