#!/usr/bin/env python3
"""Stand-in for the download servers that the launcher reaches: Mojang's version list, version
files, asset index and objects, libraries and Java runtimes, and the NorbeFen site's
Downloads/downloads.json. The data is made up and small; every SHA1 and size is worked out from the
bytes served. It listens on 127.0.0.1 at the port it is given, and answers both 'GET /path' and the
proxy form 'GET http://host/path'; the NorbeFen site's https requests reach it through http_proxy as
'CONNECT', and it answers them itself over TLS with a certificate it makes (bin/stub-cert.pem), which
a run adds to the launcher's Mono trust store with 'cert-sync --user'. /cut-short is a download that
breaks off midway.

Usage: server.py PORT [LAUNCHER_VERSION]   (LAUNCHER_VERSION: the version in downloads.json, 0.1)
"""
import hashlib
import io
import json
import os
import ssl
import subprocess
import sys
import zipfile
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit

port = int(sys.argv[1])
launcher_version = sys.argv[2] if len(sys.argv) > 2 else "0.1"
base = "http://127.0.0.1:%d" % port
files = {}


def serve(path, data):
    """Serves data (bytes, or an object written as JSON) at path; returns its download entry."""
    if not isinstance(data, bytes):
        data = json.dumps(data).encode()
    files[path] = data
    return {"sha1": hashlib.sha1(data).hexdigest(), "size": len(data), "url": base + path}


def zipped(entries):
    buffer = io.BytesIO()
    with zipfile.ZipFile(buffer, "w") as archive:
        for name, text in entries.items():
            archive.writestr(name, text)
    return buffer.getvalue()


def library(path, data):
    entry = serve("/libraries/" + path, data)
    entry["path"] = path
    return entry


# The game runtime stand-in, compiled from javaw.cs beside this file.
here = os.path.dirname(os.path.abspath(__file__))
javaw = os.path.join(here, "bin", "javaw.exe")
if not os.path.exists(javaw) or os.path.getmtime(javaw) < os.path.getmtime(os.path.join(here, "javaw.cs")):
    os.makedirs(os.path.dirname(javaw), exist_ok=True)
    subprocess.run(["mcs", "-out:" + javaw, os.path.join(here, "javaw.cs")], check=True)
with open(javaw, "rb") as f:
    javaw_bytes = f.read()

# The certificate that the stand-in answers the NorbeFen site's https requests with.
cert, key = os.path.join(here, "bin", "stub-cert.pem"), os.path.join(here, "bin", "stub-key.pem")
if not os.path.exists(cert):
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "3650", "-keyout", key,
                    "-out", cert, "-subj", "/CN=Stand-in download server", "-addext", "basicConstraints=critical,CA:TRUE",
                    "-addext", "subjectAltName=DNS:www.norbefen.com,DNS:www.norbefen.example"],
                   check=True, capture_output=True)
tls = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
tls.load_cert_chain(cert, key)

runtimes = {}
for runtime in ["java-runtime-alpha", "java-runtime-beta", "java-runtime-gamma", "jre-legacy"]:
    manifest = {"files": {
        "bin": {"type": "directory"},
        "bin/javaw.exe": {"type": "file", "executable": True,
                          "downloads": {"raw": serve("/java/%s/bin/javaw.exe" % runtime, javaw_bytes)}},
    }}
    runtimes[runtime] = [{"manifest": serve("/java/%s/manifest.json" % runtime, manifest),
                          "version": {"name": runtime}}]
serve("/java/all.json", {"windows-x64": runtimes, "windows-x86": runtimes})

assets = {"objects": {}}
for key, text in [("sound/step/grass1.ogg", b"stand-in sound"), ("lang/en_US.lang", b"stand-in language file")]:
    digest = hashlib.sha1(text).hexdigest()
    serve("/resources/%s/%s" % (digest[:2], digest), text)
    assets["objects"][key] = {"hash": digest, "size": len(text)}

plain_library = {"name": "org.example:stub-lib:1.0",
                 "downloads": {"artifact": library("org/example/stub-lib/1.0/stub-lib-1.0.jar",
                                                   zipped({"org/example/Lib.class": "stand-in class"}))}}
osx_library = {"name": "org.example:stub-osx:1.0", "rules": [{"action": "allow", "os": {"name": "osx"}}],
               "downloads": {"artifact": library("org/example/stub-osx/1.0/stub-osx-1.0.jar",
                                                 zipped({"org/example/Osx.class": "stand-in class"}))}}
natives_zip = zipped({"stub-natives.dll": "stand-in native library"})
classifier_library = {"name": "org.example:stub-natives:1.0", "natives": {"windows": "natives-windows"},
                      "downloads": {"classifiers": {"natives-windows": library(
                          "org/example/stub-natives/1.0/stub-natives-1.0-natives-windows.jar", natives_zip)}}}
natives_artifact_library = {"name": "org.example:stub-natives:2.0:natives-windows",
                            "downloads": {"artifact": library(
                                "org/example/stub-natives/2.0/stub-natives-2.0-natives-windows.jar", natives_zip)}}

versions = [
    ("1.20", "release", "2023-06-07T09:35:20+00:00", "java-runtime-gamma", 17, "5", {
        "arguments": {
            "game": ["--username", "${auth_player_name}", "--version", "${version_name}", "--gameDir", "${game_directory}",
                     "--assetsDir", "${assets_root}", "--assetIndex", "${assets_index_name}",
                     "--accessToken", "${auth_access_token}",
                     {"rules": [{"action": "allow", "features": {"is_demo_user": True}}], "value": "--demo"}],
            "jvm": [{"rules": [{"action": "allow", "os": {"name": "osx"}}], "value": ["-XstartOnFirstThread"]},
                    "-Djava.library.path=${natives_directory}", "-cp", "${classpath}"]},
        "mainClass": "net.minecraft.client.main.Main",
        "libraries": [plain_library, osx_library, natives_artifact_library]}, True),
    ("a1.0.4", "old_alpha", "2010-07-09T22:00:00+00:00", "jre-legacy", 8, "pre-1.6", {
        "minecraftArguments": "${auth_player_name} ${auth_session} --gameDir ${game_directory} --assetsDir ${game_assets}",
        "mainClass": "net.minecraft.launchwrapper.Launch",
        "libraries": [plain_library, osx_library, classifier_library]}, False),
]
manifest = {"latest": {"release": "1.20", "snapshot": "1.20"}, "versions": []}
for version_id, version_type, released, component, major, index, details, has_server in versions:
    version = dict(details, id=version_id, type=version_type, releaseTime=released, time=released,
                   javaVersion={"component": component, "majorVersion": major},
                   assetIndex=dict(serve("/assets/indexes/%s.json" % index, assets), id=index),
                   downloads={"client": serve("/versions/%s/client.jar" % version_id,
                                              zipped({"net/minecraft/client/Main.class": "stand-in " + version_id}))})
    if has_server:
        version["downloads"]["server"] = serve("/versions/%s/server.jar" % version_id,
                                               zipped({"net/minecraft/server/Main.class": "stand-in " + version_id}))
    entry = serve("/versions/%s/%s.json" % (version_id, version_id), version)
    manifest["versions"].append({"id": version_id, "type": version_type, "url": entry["url"], "time": released,
                                 "releaseTime": released, "sha1": entry["sha1"], "complianceLevel": 1})
serve("/mc/game/version_manifest_v2.json", manifest)
serve("/Downloads/downloads.json", {"downloads": [{"id": "MinecraftLauncher", "version": launcher_version, "updated": "2026-12-01"}]})


class Handler(BaseHTTPRequestHandler):
    def do_CONNECT(self):
        self.send_response(200)
        self.end_headers()
        self.request = tls.wrap_socket(self.connection, server_side=True)
        self.setup()
        self.close_connection = False
        while not self.close_connection:
            self.handle_one_request()

    def do_GET(self):
        path = urlsplit(self.path).path
        if path == "/cut-short":
            # A chunked body that ends inside its first chunk, as a download broken off midway does.
            self.protocol_version = "HTTP/1.1"
            self.send_response(200)
            self.send_header("Transfer-Encoding", "chunked")
            self.end_headers()
            self.wfile.write(b"1000\r\n" + b"x" * 1024)
            self.close_connection = True
            return
        data = files.get(path)
        self.send_response(200 if data is not None else 404)
        self.send_header("Content-Length", str(len(data or b"")))
        self.end_headers()
        self.wfile.write(data or b"")

    def log_message(self, format, *args):
        sys.stderr.write("stub server: %s\n" % (format % args))


print("stub server on " + base, flush=True)
ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
