#!/usr/bin/env bash
# Starts DORRENOR (or, with the argument Outlook1, the second program) under Xvfb when there is no display.
# The database is loaded fresh when it does not exist yet (db/setup.sh).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
prog=${1:-DORRENOR}
if [ "$prog" = Outlook1 ]; then
  dotnet build src/Outlook1/Outlook1.csproj -v q >/dev/null
  exe=src/Outlook1/bin/Debug/net48/Outlook1.exe
else
  pg_lsclusters -h | grep -q online || pg_ctlcluster "$(pg_lsclusters -h | awk 'NR==1{print $1}')" main start
  runuser -u postgres -- psql -lqt | cut -d'|' -f1 | grep -qw "${DORRENOR_DB:-dorrenor}" || db/setup.sh
  dotnet build src/DORRENOR.csproj -v q >/dev/null
  exe=src/bin/Debug/net48/DORRENOR.exe
fi
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe"; else exec mono "$exe"; fi
