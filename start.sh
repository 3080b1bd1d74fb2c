#!/usr/bin/env bash
# Starts the server stand-in (stubs/Server) in the background and the client against it; stops the
# stand-in when the client exits. Builds first where a program is missing. A client without settings
# of its own gets settings that name the stand-in's address as the server used last.
# Usage: ./start.sh [stand-in settings file]   (default: stubs/Server/server.settings.xml)
set -euo pipefail
cd "$(dirname "$0")"
client=Torvivia.WindowsClient/bin/Debug/Torvivia.WindowsClient.exe
server=stubs/Server/bin/Debug/Torvivia.ServerStandIn.exe
settings="$(realpath "${1:-stubs/Server/server.settings.xml}")"
export MONO_IOMAP=all

[ -f "$client" ] && [ -f "$server" ] || dotnet build Torvivia.sln -nologo -v:q -clp:ErrorsOnly

log="$(mktemp)"
# Its output stays on the terminal too: it tells the passwords it makes (registration, reset).
mono "$server" "$settings" > >(tee "$log") 2>&1 &
standin=$!
trap 'kill $standin 2>/dev/null; rm -f "$log"' EXIT
for _ in $(seq 100); do
  grep -q "service base address" "$log" && break
  kill -0 $standin 2>/dev/null || { echo "the server stand-in did not start" >&2; exit 1; }
  sleep 0.2
done
url="$(sed -n 's/^service base address for the client: //p' "$log")"
[ -n "$url" ] || { echo "the server stand-in gave no address" >&2; exit 1; }

# The client's roaming settings (TorviviaClientSettings), or the older local file it moves there.
config="${XDG_CONFIG_HOME:-$HOME/.config}/torvivia/usersettings.xml"
old="${XDG_DATA_HOME:-$HOME/.local/share}/torvivia/usersettings.xml"
if [ ! -f "$config" ] && [ ! -f "$old" ]; then
  mkdir -p "$(dirname "$config")"
  cat >"$config" <<EOF
<TorviviaClientSettings xmlns="http://schemas.datacontract.org/2004/07/Torvivia.WindowsClient" xmlns:i="http://www.w3.org/2001/XMLSchema-instance">
  <ServiceBaseUrl>$url</ServiceBaseUrl>
  <TorviviaServers><TorviviaServerId><Name>stand-in</Name><Url>$url</Url></TorviviaServerId></TorviviaServers>
</TorviviaClientSettings>
EOF
  echo "client settings written: $config"
fi

# From its own folder: where Mono has no Send To folder, the client puts its shortcut in the current one.
cd "$(dirname "$client")"
if [ -n "${DISPLAY:-}" ]; then
  mono Torvivia.WindowsClient.exe
else
  xvfb-run -a mono Torvivia.WindowsClient.exe
fi
