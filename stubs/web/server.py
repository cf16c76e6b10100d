#!/usr/bin/env python3
"""A stand-in for the web server of a web location: serves the files of FOLDER with GET and
stores the body of a PUT as a file there. With USER:PASSWORD every request needs that Basic
login and is otherwise answered 401 with a challenge.
    server.py PORT FOLDER [USER:PASSWORD]      (listens on 127.0.0.1)"""
import base64, functools, http.server, os, sys


class Handler(http.server.SimpleHTTPRequestHandler):
    login = None

    def allowed(self):
        if self.login is None or self.headers.get("Authorization") == "Basic " + self.login:
            return True
        self.send_response(401)
        self.send_header("WWW-Authenticate", 'Basic realm="JallaVo"')
        self.send_header("Content-Length", "0")
        self.end_headers()
        return False

    def do_GET(self):
        if self.allowed():
            super().do_GET()

    def do_HEAD(self):
        if self.allowed():
            super().do_HEAD()

    def read_body(self):
        if self.headers.get("Transfer-Encoding", "").lower() != "chunked":
            return self.rfile.read(int(self.headers.get("Content-Length", 0)))
        body = b""
        while True:
            size = int(self.rfile.readline().split(b";")[0], 16)
            body += self.rfile.read(size)
            self.rfile.readline()
            if size == 0:
                return body

    def do_PUT(self):
        body = self.read_body()
        if not self.allowed():
            return
        path = self.translate_path(self.path)
        os.makedirs(os.path.dirname(path), exist_ok=True)
        with open(path, "wb") as f:
            f.write(body)
        self.send_response(201)
        self.send_header("Content-Length", "0")
        self.end_headers()


if __name__ == "__main__":
    port, folder = int(sys.argv[1]), sys.argv[2]
    os.makedirs(folder, exist_ok=True)
    if len(sys.argv) > 3:
        Handler.login = base64.b64encode(sys.argv[3].encode()).decode()
    http.server.ThreadingHTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=folder)).serve_forever()
