#!/usr/bin/env bash
# Installs what the project needs (Debian packages), starts what the tests need (Xvfb for the
# windows, PostgreSQL for the ODBC route), builds both programs and the library, runs the tests.
# Run as root from the project's root: ./build-and-test.sh
set -euo pipefail
cd "$(dirname "$0")"

PACKAGES="mono-complete libmono-sqlite4.0-cil sqlite3 xvfb unixodbc odbc-postgresql postgresql"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACKAGES >/dev/null
fi

# A display for the Windows Forms tests: a new Xvfb on a free display number, which it prints
# once it accepts connections (an old DISPLAY or a stale /tmp/.X11-unix socket is not trusted).
XVFB_DISPLAY_FILE=$(mktemp)
Xvfb -displayfd 1 -screen 0 1280x1024x24 >"$XVFB_DISPLAY_FILE" 2>/dev/null &
XVFB_PID=$!
trap 'kill $XVFB_PID 2>/dev/null || true; rm -f "$XVFB_DISPLAY_FILE"' EXIT
for i in $(seq 1 60); do [ -s "$XVFB_DISPLAY_FILE" ] && break; sleep 0.5; done
export DISPLAY=":$(head -n 1 "$XVFB_DISPLAY_FILE")"

# PostgreSQL on this machine for the ODBC tests (user postgres, password postgres).
service postgresql start >/dev/null
for i in $(seq 1 30); do pg_isready -q -h localhost && break; sleep 1; done
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\""

export MONO_IOMAP=all
dotnet build GUI/DialupMonitor.csproj
dotnet build GUI/MouseTyper.csproj
dotnet test tests/AdoActionTests.csproj
