#!/usr/bin/env python3
"""Stand-in for the licence server that Template.GetTemplate asks for /KeyMsg/w.html (no valid key)
or /KeyMsg/g.html (expired key). It always refuses: it answers those two paths with a short notice
that keeps the http://www.xxx.net/ placeholder, which the site replaces by its host. The site
reaches it as an HTTP proxy (http_proxy), so the request line holds the whole address.
Usage: licence_server.py PORT"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit

NOTICES = {
    "/KeyMsg/w.html": "<html><body><p>http://www.xxx.net/ has no valid licence key.</p></body></html>",
    "/KeyMsg/g.html": "<html><body><p>The licence key of http://www.xxx.net/ has expired.</p></body></html>",
}


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        notice = NOTICES.get(urlsplit(self.path).path)
        if notice is None:
            self.send_error(404)
            return
        body = notice.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
