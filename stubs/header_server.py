"""Stand-in for the natives header server that Form1.LoadNatives asks; the real one can't be had here.

Run: python3 stubs/header_server.py [port]   (default 8000, bound to 127.0.0.1)
The program reaches it as an HTTP proxy (http_proxy=http://127.0.0.1:PORT), so requests arrive
with the full URL as their path. The first URL gets a session cookie, the second gets
stubs/natives.h, anything else 404.
"""
import http.server
import os
import sys

HEADER = os.path.join(os.path.dirname(os.path.abspath(__file__)), "natives.h")


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = self.path if self.path.startswith("http://") else "http://" + self.headers.get("Host", "") + self.path
        if url == "http://www.dev-c.com/nativedb/":
            body = b"<html><body>native db</body></html>"
            self.send_response(200)
            self.send_header("Set-Cookie", "session=stand-in; Path=/nativedb/")
        elif url == "http://www.dev-c.com/nativedb/natives.h":
            with open(HEADER, "rb") as f:
                body = f.read()
            self.send_response(200)
        else:
            body = b"not found"
            self.send_response(404)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8000
    http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
