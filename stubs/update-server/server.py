#!/usr/bin/env python3
# Stand-in for the update web server: the program asks it for its version description (PAD) XML.
# Reached as the HTTP proxy (http_proxy=http://127.0.0.1:PORT), it answers for any host and
# serves the file named by the URL's last path part from FOLDER (default: this folder).
# Usage: server.py [PORT [FOLDER]]
import http.server
import os
import sys
import urllib.parse

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8064
FOLDER = sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(os.path.abspath(__file__))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        name = os.path.basename(urllib.parse.urlsplit(self.path).path)
        path = os.path.join(FOLDER, name)
        if not name.endswith(".xml") or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


http.server.HTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
