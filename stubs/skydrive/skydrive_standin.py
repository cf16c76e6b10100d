#!/usr/bin/env python3
"""A stand-in for the Windows Live Connect / SkyDrive service (retired by Microsoft).

It answers the calls that FileProcessor.Connector.SkyDrive makes (WLiveSession, SkyDriveHelper):
the OAuth sign-in (authorize, desktop redirect page, token, logout) and the REST API v5.0 (me,
folders, files, content, PUT, DELETE, quota). The files of its folders are kept on disk, in the
folder given on the command line: each sub-folder there is a SkyDrive folder.
The sign-in asks nothing: the authorize address redirects at once to the desktop page with a code.

    python3 skydrive_standin.py ROOT [--port 8765] [--token-life 3600]

JallaVo uses it when JALLAVO_LIVE_LOGIN_URL and JALLAVO_SKYDRIVE_URL are set to the address it
prints (http://127.0.0.1:PORT). Port 0 takes a free port.
"""
import argparse, json, os, secrets, threading, time
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, unquote, quote

QUOTA = 5 * 1024 ** 3
lock = threading.Lock()
codes, access_tokens, refresh_tokens = set(), {}, set()


def new_id(kind, rel):
    return kind + "." + (rel.encode("utf-8").hex() or "root")


def rel_of(obj_id):
    """The path below the root of a folder or file id; None for a malformed id."""
    kind, _, h = obj_id.partition(".")
    try:
        rel = "" if h == "root" else bytes.fromhex(h).decode("utf-8")
    except ValueError:
        return None
    if kind not in ("folder", "file") or ".." in rel.split("/"):
        return None
    return rel


def stamp(t):
    return datetime.fromtimestamp(t, timezone.utc).strftime("%Y-%m-%dT%H:%M:%S+0000")


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, body=b"", ctype="application/json; charset=UTF-8", headers=()):
        if isinstance(body, (dict, list)):
            body = json.dumps(body).encode("utf-8")
        elif isinstance(body, str):
            body = body.encode("utf-8")
        self.send_response(code)
        for k, v in headers:
            self.send_header(k, v)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def error(self, code, err, desc):
        self.reply(code, {"error": {"code": err, "message": desc}})

    def parse(self):
        u = urlsplit(self.path)
        q = {k: v[0] for k, v in parse_qs(u.query).items()}
        return unquote(u.path), q

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def authorized(self, q):
        with lock:
            ok = access_tokens.get(q.get("access_token", ""), 0) > time.time()
        if not ok:
            self.error(401, "request_token_expired", "The provided access token has expired.")
        return ok

    def disk(self, rel):
        return os.path.join(self.server.root, *[p for p in rel.split("/") if p])

    def item(self, rel):
        path = self.disk(rel)
        st = os.stat(path)
        parent = rel.rpartition("/")[0]
        d = {"name": os.path.basename(path), "parent_id": new_id("folder", parent),
             "created_time": stamp(st.st_ctime), "updated_time": stamp(st.st_mtime),
             "link": "http://%s/browse/%s" % (self.headers["Host"], quote(rel))}
        if os.path.isdir(path):
            d.update(id=new_id("folder", rel), type="folder", count=len(os.listdir(path)))
        else:
            fid = new_id("file", rel)
            d.update(id=fid, type="file", size=st.st_size,
                     source="http://%s/v5.0/%s/content" % (self.headers["Host"], fid))
        return d

    def folder_of(self, obj_id):
        rel = "" if obj_id == "me/skydrive" else rel_of(obj_id)
        if rel is None or not obj_id.startswith(("folder.", "me/")) or not os.path.isdir(self.disk(rel)):
            self.error(404, "resource_not_found", "The resource could not be found.")
            return None
        return rel

    def tokens(self):
        access, refresh = secrets.token_hex(24), secrets.token_hex(24)
        with lock:
            access_tokens[access] = time.time() + self.server.token_life
            refresh_tokens.add(refresh)
        return {"token_type": "bearer", "expires_in": self.server.token_life,
                "scope": "wl.basic wl.offline_access wl.skydrive_update wl.skydrive",
                "access_token": access, "refresh_token": refresh, "user_id": "standin"}

    # --- sign-in ---------------------------------------------------------------------------

    def do_POST(self):
        path, _ = self.parse()
        form = {k: v[0] for k, v in parse_qs(self.body().decode("utf-8")).items()}
        if path != "/oauth20_token.srf":
            return self.error(404, "resource_not_found", "Unknown address.")
        grant = form.get("grant_type")
        with lock:
            if grant == "authorization_code":
                ok = form.get("code") in codes
                codes.discard(form.get("code"))
            else:
                ok = grant == "refresh_token" and form.get("refresh_token") in refresh_tokens
        if not ok:
            return self.reply(400, {"error": "invalid_grant",
                                    "error_description": "The provided grant is not valid."})
        self.reply(200, self.tokens())

    def sign_in_pages(self, path, q):
        if path == "/oauth20_authorize.srf":
            code = secrets.token_hex(16)
            with lock:
                codes.add(code)
            to = q.get("redirect_uri") or "http://%s/oauth20_desktop.srf" % self.headers["Host"]
            return self.reply(302, "", "text/plain", [("Location", "%s?code=%s&lc=1033" % (to, code))])
        if path == "/oauth20_desktop.srf":
            return self.reply(200, "<html><body>Signed in to the SkyDrive stand-in. "
                                   "This page's address goes to JallaVo.</body></html>", "text/html")
        return self.reply(200, "<html><body>Signed out.</body></html>", "text/html")

    # --- REST API ----------------------------------------------------------------------------

    def do_GET(self):
        path, q = self.parse()
        if path in ("/oauth20_authorize.srf", "/oauth20_desktop.srf", "/oauth20_logout.srf"):
            return self.sign_in_pages(path, q)
        if not path.startswith("/v5.0/"):
            return self.error(404, "resource_not_found", "Unknown address.")
        res = path[len("/v5.0/"):].strip("/")
        if res.endswith("/content"):                     # a file's "source": needs no token
            rel = rel_of(res[:-len("/content")])
            if rel is None or not res.startswith("file.") or not os.path.isfile(self.disk(rel)):
                return self.error(404, "resource_not_found", "The file could not be found.")
            with open(self.disk(rel), "rb") as f:
                return self.reply(200, f.read(), "application/octet-stream")
        if not self.authorized(q):
            return
        if res == "me":
            return self.reply(200, {"id": "standin", "name": "Stand-in User", "first_name": "Stand-in",
                                    "last_name": "User", "link": "http://%s/" % self.headers["Host"],
                                    "gender": None, "locale": "en_US", "updated_time": stamp(time.time())})
        if res == "me/skydrive/quota":
            used = sum(os.path.getsize(os.path.join(d, f))
                       for d, _, fs in os.walk(self.server.root) for f in fs)
            return self.reply(200, {"quota": QUOTA, "available": max(QUOTA - used, 0)})
        if res.endswith("/files"):
            rel = self.folder_of(res[:-len("/files")])
            if rel is None:
                return
            items = [self.item((rel + "/" + n).lstrip("/")) for n in sorted(os.listdir(self.disk(rel)))]
            if q.get("filter") == "folders":
                items = [i for i in items if i["type"] == "folder"]
            return self.reply(200, {"data": items})
        self.error(404, "resource_not_found", "Unknown address.")

    def do_PUT(self):
        path, q = self.parse()
        data = self.body()
        if not self.authorized(q):
            return
        if not path.startswith("/v5.0/") or "/files/" not in path:
            return self.error(404, "resource_not_found", "Unknown address.")
        folder, _, name = path[len("/v5.0/"):].partition("/files/")
        rel = self.folder_of(folder)
        if rel is None:
            return
        if not name or "/" in name or name in (".", ".."):
            return self.error(400, "request_url_invalid", "The file name is not valid.")
        target = (rel + "/" + name).lstrip("/")
        if q.get("overwrite", "true") != "true":
            stem, ext = os.path.splitext(name)
            k = 0
            while os.path.exists(self.disk(target)):
                k += 1
                target = (rel + "/%s (%d)%s" % (stem, k, ext)).lstrip("/")
        with open(self.disk(target), "wb") as f:
            f.write(data)
        item = self.item(target)
        self.reply(201, {"id": item["id"], "name": item["name"], "source": item["source"]})

    def do_DELETE(self):
        path, q = self.parse()
        if not self.authorized(q):
            return
        obj_id = path[len("/v5.0/"):].strip("/")
        rel = rel_of(obj_id)
        if rel is None or not obj_id.startswith("file.") or not os.path.isfile(self.disk(rel)):
            return self.error(404, "resource_not_found", "The file could not be found.")
        os.remove(self.disk(rel))
        self.reply(204)


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the Live Connect / SkyDrive service")
    ap.add_argument("root", help="folder that holds the SkyDrive folders and files")
    ap.add_argument("--port", type=int, default=8765)
    ap.add_argument("--token-life", type=int, default=3600, help="seconds an access token lasts")
    a = ap.parse_args()
    os.makedirs(a.root, exist_ok=True)
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    srv.daemon_threads = True
    srv.root, srv.token_life = os.path.abspath(a.root), a.token_life
    print("http://127.0.0.1:%d" % srv.server_address[1], flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
