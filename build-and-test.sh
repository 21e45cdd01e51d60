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

# A display for the Windows Forms tests.
if [ -z "${DISPLAY:-}" ]; then
  export DISPLAY=:97
  if ! xdpyinfo >/dev/null 2>&1 && ! [ -e /tmp/.X11-unix/X97 ]; then
    Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    sleep 2
  fi
fi

# PostgreSQL on this machine for the ODBC tests (user postgres, password postgres).
service postgresql start >/dev/null
for i in $(seq 1 30); do pg_isready -q -h localhost && break; sleep 1; done
su postgres -c "psql -q -c \"alter user postgres password 'postgres'\""

export MONO_IOMAP=all
dotnet build 001_GUI/DialupMonitor.csproj
dotnet build 001_GUI/MouseTyper.csproj
dotnet test tests/AdoActionTests.csproj
