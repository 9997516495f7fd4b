#!/usr/bin/env python3
"""Stand-in for the program's download server (downloads.example), which can't be had here.

Serves GET /documents/CR13/<file> with the bytes of <file> from a folder, also when the
request names the whole address, as a client does through a proxy; 404 for any other file.
Usage: download_server.py PORT FOLDER  (listens on 127.0.0.1; point http_proxy at it)."""
import http.server, os, sys, urllib.parse

PREFIX = "/documents/CR13/"


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.unquote(urllib.parse.urlsplit(self.path).path)
        name = path[len(PREFIX):]
        file = os.path.join(self.server.folder, name)
        if not path.startswith(PREFIX) or "/" in name or not os.path.isfile(file):
            self.send_error(404)
            return
        with open(file, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "application/octet-stream")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.folder = sys.argv[2]
    server.serve_forever()
