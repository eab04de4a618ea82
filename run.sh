#!/usr/bin/env bash
# bash run.sh test   installs what is missing, builds, and runs all the tests under Xvfb
# bash run.sh start  builds and starts the program under Mono (on a display; Xvfb when none)
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1
# The forms' "Microsoft Sans Serif" is Liberation Sans here (fonts-liberation, same metrics).
export FONTCONFIG_FILE="$PWD/fonts.conf"

if ! command -v mono >/dev/null || ! command -v Xvfb >/dev/null || ! dpkg -s fonts-liberation xdg-utils >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb fonts-liberation xdg-utils >/dev/null
fi
dotnet build src/TelviMex.csproj -nologo -v q
dotnet build stubs/WorkSuite/WorkSuite.csproj -nologo -v q
# The printer stand-in, loaded by Mono in place of winspool.drv; print jobs go to $WINSPOOL_JOBS.
cc -shared -fPIC -o stubs/winspool/libwinspool.Drv.so stubs/winspool/winspool.c
export LD_LIBRARY_PATH="$PWD/stubs/winspool${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"

# The service stand-in, on the address of the setting WorkSuite_TelnelioPublisherWeb_WorkSuite,
# unless one already answers there; it is stopped on the way out.
servico() {
  if ! (exec 3<>/dev/tcp/127.0.0.1/8734) 2>/dev/null; then
    mono stubs/WorkSuite/bin/Debug/net48/WorkSuite.exe http://127.0.0.1:8734/ "$1" &
    parar="${parar:-} $!"
    for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/8734) 2>/dev/null && break; sleep 0.2; done
  fi
}
parar=""
trap 'kill $parar 2>/dev/null' EXIT

if [ -z "${DISPLAY:-}" ]; then
  # Xvfb picks a free display and writes its number once it is ready.
  tela="$(mktemp)"
  Xvfb -displayfd 1 -screen 0 1280x1024x24 >"$tela" 2>/dev/null &
  parar="$!"
  for _ in $(seq 50); do [ -s "$tela" ] && break; sleep 0.2; done
  export DISPLAY=":$(cat "$tela")"
fi

case "${1:-}" in
  test)
    # The tests' own service data, print jobs and user data folder (where the client list goes).
    export WORKSUITE_DADOS="$(mktemp -d)" WINSPOOL_JOBS="$(mktemp -d)" XDG_DATA_HOME="$(mktemp -d)"
    if (exec 3<>/dev/tcp/127.0.0.1/8734) 2>/dev/null; then echo "port 8734 is in use: stop the running service" >&2; exit 1; fi
    servico "$WORKSUITE_DADOS"
    dotnet test tests/TelviMex.Tests -nologo --blame-hang-timeout 5m
    ;;
  start)
    dados="${XDG_DATA_HOME:-$HOME/.local/share}/Velnenix"
    mkdir -p "$dados"
    [ -f "$dados/clientes.xml" ] || cp src/clientes.xml "$dados/clientes.xml"
    export WINSPOOL_JOBS="${WINSPOOL_JOBS:-$PWD/stubs/winspool/jobs}"
    mkdir -p "$WINSPOOL_JOBS"
    servico "${WORKSUITE_DADOS:-stubs/WorkSuite/dados}"
    mono src/bin/Debug/net48/TelviMex.exe
    ;;
  *) echo "usage: bash run.sh test|start" >&2; exit 2 ;;
esac
