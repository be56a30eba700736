#!/usr/bin/env bash
# Starts the add-in as a user would: the Debian packages it needs installed when missing, the CRM
# stand-in on a free loopback port, then the Outlook stand-in host with LM_API_ROOT pointed at it.
# The CRM stand-in stops when the host exits.
set -euo pipefail
cd "$(dirname "$0")"
. ./packages.sh
host=stubs/OutlookHost/bin/Debug/net48/OutlookHost.exe
crm=stubs/CrmApi/bin/Debug/net48/CrmApi.exe
if [ ! -f "$host" ] || [ ! -f "$crm" ] || [ -n "$(find . -name '*.cs' -newer "$host" -not -path '*/obj/*' | head -1)" ]; then
  dotnet build RalvoNex.sln -nologo -v quiet
fi
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
mono "$crm" "$port" &
crm_pid=$!
trap 'kill $crm_pid 2>/dev/null' EXIT
export LM_API_ROOT="http://127.0.0.1:$port"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
  mono "$host" "$@"
else
  xvfb-run -a -s "-screen 0 1280x800x24" mono "$host" "$@"
fi
