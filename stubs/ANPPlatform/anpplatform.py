#!/usr/bin/python3
# Stand-in for the ANP/ANWB audio distribution platform (/distribution/get.cgi), as ANPPlatform.cs uses it.
# Serves the audio files of one folder on 127.0.0.1. Each file is a production of the bulletin named by
# its file name up to the first "_" ("Nieuws_2100.mp3" -> bulletin "Nieuws", client file "Nieuws.mp3");
# the schedule lists the newest production of each bulletin, published at the file's modification time.
# Requests need a known API key (key=) or account (user=, pass=); others get the platform's error text.
# Usage: python3 anpplatform.py --folder DIR [--port N] [--key KEY ...] [--user NAME:PASSWORD ...]
# Prints "http://127.0.0.1:PORT" once it listens (port 0 picks a free one); point the appSettings
# ANP.Server / ANWB.Server at that address.
import argparse
import os
import sys
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse
from xml.sax.saxutils import escape

REFUSED = "Content-type: text/plain\n\n00000000T000000\nToegang geweigerd: onbekende API key of gebruikersnaam/wachtwoord.\n"


def stamp(mtime):
    return time.strftime("%Y%m%dT%H%M%S", time.localtime(mtime))


def productions(folder):
    """Newest file of each bulletin: {bulletin: (filename, mtime, size)}."""
    newest = {}
    for name in os.listdir(folder):
        path = os.path.join(folder, name)
        if name.startswith(".") or not os.path.isfile(path):
            continue
        st = os.stat(path)
        bulletin = os.path.splitext(name)[0].split("_")[0]
        if bulletin not in newest or st.st_mtime > newest[bulletin][1]:
            newest[bulletin] = (name, st.st_mtime, st.st_size)
    return newest


def schedule(folder):
    items = []
    for bulletin, (name, mtime, size) in sorted(productions(folder).items()):
        items.append(
            '  <Bulletin name="%s">\n    <MetaData>\n      <Name>%s</Name>\n      <PublishTime>%s</PublishTime>\n'
            "      <DistributionShortName>%s</DistributionShortName>\n      <FileSize>%d</FileSize>\n      <Reader></Reader>\n"
            "    </MetaData>\n    <File>\n      <ClientFilename>%s</ClientFilename>\n      <ServerFilename>%s</ServerFilename>\n"
            "      <ServerPath>/</ServerPath>\n    </File>\n  </Bulletin>\n"
            % (escape(bulletin, {'"': "&quot;"}), escape(bulletin), stamp(mtime), escape(os.path.splitext(name)[0]), size,
               escape(bulletin + os.path.splitext(name)[1]), escape(name)))
    return '<?xml version="1.0" encoding="utf-8"?>\n<Schedule>\n%s</Schedule>\n' % "".join(items)


class Handler(BaseHTTPRequestHandler):
    def send(self, status, body, ctype="text/plain; charset=utf-8"):
        data = body if isinstance(body, bytes) else body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        if url.path != "/distribution/get.cgi":
            return self.send(404, "Not found\n")
        cfg = self.server.cfg
        if not (q.get("key") in cfg.key or (q.get("user"), q.get("pass")) in cfg.users):
            return self.send(200, REFUSED)
        data = q.get("data")
        if data == "schedule":
            return self.send(200, schedule(cfg.folder), "text/xml; charset=utf-8")
        if data == "lastproduction":
            times = [p[1] for p in productions(cfg.folder).values()]
            return self.send(200, stamp(max(times)) if times else "00000000T000000")
        if data == "file":
            name = os.path.basename(q.get("value", ""))
            path = os.path.join(cfg.folder, name)
            if not name or name.startswith(".") or not os.path.isfile(path):
                return self.send(404, "Bestand niet gevonden: %s\n" % name)
            with open(path, "rb") as f:
                return self.send(200, f.read(), "application/octet-stream")
        return self.send(400, "Onbekende aanvraag.\n")

    def log_message(self, fmt, *args):
        sys.stderr.write("anpplatform: " + (fmt % args) + "\n")


def main():
    p = argparse.ArgumentParser(description="Stand-in for the ANP/ANWB distribution platform")
    p.add_argument("--folder", required=True)
    p.add_argument("--port", type=int, default=0)
    p.add_argument("--key", action="append", default=[])
    p.add_argument("--user", action="append", default=[], help="NAME:PASSWORD")
    cfg = p.parse_args()
    cfg.users = [tuple(u.split(":", 1)) for u in cfg.user]
    server = ThreadingHTTPServer(("127.0.0.1", cfg.port), Handler)
    server.cfg = cfg
    print("http://127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
