#!/usr/bin/env bash
# Starts the stand-in server (stubs/AppServer/start.sh) and then the sign-in program with Mono,
# under Xvfb when there is no display. Arguments go to the program, e.g. /InterfaceType=2.
# STAFF_FRESH=1 starts with an empty registry and no offline files, as a first run.
set -euo pipefail
cd "$(dirname "$0")"
work="${STAFF_WORK_DIR:-/tmp/staff-signin}"
bash stubs/AppServer/start.sh
dotnet build RALVONO.Staff.StaffSignIn/RALVONO.Staff.StaffSignIn.csproj -nologo -v q
if [ "${STAFF_FRESH:-}" = 1 ]; then
  rm -rf "$HOME/.mono/registry/CurrentUser/software/it gruppen as" "$work"
fi
mkdir -p "$work"
exe="$PWD/RALVONO.Staff.StaffSignIn/bin/Debug/net48/RALVONO.Staff.StaffSignIn.exe"
cd "$work"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a -s "-screen 0 1280x900x24" mono "$exe" "$@"; fi
