#!/bin/sh
# Starts the launcher on the stand-ins: builds it if needed, puts the 7za stand-in beside it as 7za.exe,
# starts the stand-in download server (server.py), gives the launcher a settings folder of its own
# whose settings point at the server and whose Mono trust store holds the server's certificate, and
# stops the server when the launcher ends.
# Scratch folder (settings, game folder, log.txt, the game stand-in's javaw-launch.txt): $RUN_DIR,
# default run/ in the repository. Port: $STUB_PORT, default 8765.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(dirname "$here")
run=${RUN_DIR:-$root/run}
port=${STUB_PORT:-8765}

dotnet build "$root/src" -nologo -v q
bin="$root/src/bin/Debug/net48"
cp "$here/7za.sh" "$bin/7za.exe"

python3 "$here/server.py" "$port" &
server=$!
trap 'kill $server' EXIT
until python3 -c "import urllib.request; urllib.request.urlopen('http://127.0.0.1:$port/Downloads/downloads.json')" 2>/dev/null; do sleep 0.2; done

mkdir -p "$run/NorbeFen/MinecraftLauncher"
XDG_CONFIG_HOME="$run" cert-sync --quiet --user "$here/bin/stub-cert.pem"
python3 - "$run" "$port" <<'PY'
import json, os, sys
run, port = sys.argv[1], sys.argv[2]
path = os.path.join(run, "NorbeFen", "MinecraftLauncher", "settings.json")
settings = json.load(open(path)) if os.path.exists(path) else {"MinecraftDirectory": os.path.join(run, "Minecraft")}
url = "http://127.0.0.1:%s/" % port
settings.update(VersionManifestUrl=url + "mc/game/version_manifest_v2.json", JavaManifestUrl=url + "java/all.json", ResourcesUrl=url + "resources/")
json.dump(settings, open(path, "w"), indent=2)
PY

cd "$run"
export XDG_CONFIG_HOME="$run" MONO_IOMAP=all http_proxy="http://127.0.0.1:$port"
if [ -n "$DISPLAY" ]; then mono "$bin/MinecraftLauncher.exe"; else xvfb-run -a mono "$bin/MinecraftLauncher.exe"; fi
