#!/usr/bin/env python3
"""Stand-ins for the services the project's code reaches, started by stubs/run on this machine's loopback.

- the ad service's sign-in host (captcha, login, check, SMS), its account page and its API (balance,
  bid change, ads preview), and its public results page: a small account list with keywords and bids;
- the sync peer (port 60000): `keyword^url` in, `rank^ads` out;
- the data center: its licence check always refuses;
- the update server: Update.xml built from stubs/update/versions.json and the files under
  stubs/update/Soft_Intelligent (each with its MD5 as HashFileHelper writes it), and those files.

Issued captcha and SMS codes are also written to the state folder (files `captcha` and `sms`) for tests.
Usage: services.py STATE_DIR (holding server.crt and server.key); writes STATE_DIR/ready when listening.
"""
import hashlib, json, os, random, re, socket, socketserver, ssl, string, struct, sys, threading, zlib
from http.cookies import SimpleCookie
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, unquote_plus, urlsplit
from xml.sax.saxutils import escape

STATE = sys.argv[1]
UPDATE = os.path.join(os.path.dirname(os.path.abspath(__file__)), "update")
LOCK = threading.Lock()

ACCOUNTS = [
    {"name": "xianhua", "password": "xianhua123", "uid": "3001001", "phone": None, "domain": "xianhua.example",
     "balance": "1234.56", "todaypaysum": "78.90",
     "keywords": {"1001": ["鲜花", 1.5], "1002": ["鲜花速递", 2.5], "1003": ["蛋糕", 0.8]}},
    {"name": "dangao", "password": "dangao123", "uid": "3001002", "phone": "13800000002", "domain": "dangao.example",
     "balance": "88.00", "todaypaysum": "12.50",
     "keywords": {"2001": ["蛋糕", 1.2]}},
]
COMPETITORS = [
    {"domain": "rose.example", "title": "玫瑰花店", "bids": {"鲜花": 3.0, "鲜花速递": 1.0}},
    {"domain": "lily.example", "title": "百合花坊", "bids": {"鲜花": 2.0, "蛋糕": 2.0}},
    {"domain": "tulip.example", "title": "郁金香礼品", "bids": {"鲜花": 1.0}},
]
captchas = {}   # captcha cookie -> code
sms_codes = {}  # uid -> code
tokens = {}     # token -> uid


def account(key, value):
    return next((a for a in ACCOUNTS if a[key] == value), None)


def issue(kind, code):
    with open(os.path.join(STATE, kind), "w") as f:
        f.write(code)
    return code


def reply_json(value):
    return "application/json", json.dumps(value, ensure_ascii=False, separators=(",", ":"))


def random_text(n, chars=string.digits):
    return "".join(random.choice(chars) for _ in range(n))


# ---- ads: every advertiser's bid for a keyword, highest first ----

def ranked_ads(keyword):
    with LOCK:
        ads = [(c["bids"][keyword], c["domain"], c["title"]) for c in COMPETITORS if keyword in c["bids"]]
        for a in ACCOUNTS:
            ads += [(bid, a["domain"], word) for word, bid in a["keywords"].values() if word == keyword]
    return sorted(ads, key=lambda ad: (-ad[0], ad[1]))


def rank_of(keyword, url):
    ads = ranked_ads(keyword)
    rank = next((i + 1 for i, ad in enumerate(ads) if url and re.search(url, "www." + ad[1], re.I)), 0)
    return rank, len(ads)


def ads_page(keyword):
    """The ads in a head table (a heading, then one div each) and in tables of their own, then the natural results."""
    ads = ranked_ads(keyword)
    divs = '<div>推广</div><div id="bdfs_title" class="ec_title">以下为推广链接</div>' + "".join('<div id="bdfs%d" class="ec_top">%s - www.%s</div>' % (i, ad[2], ad[1]) for i, ad in enumerate(ads))
    tables = "".join('<table id="%d" class="ec_ad"><tr><td><a href="http://www.%s/">%s</a><br>www.%s 推广</td></tr></table>'
                     % (3001 + i, ad[1], ad[2], ad[1]) for i, ad in enumerate(ads))
    natural = "".join('<table class="result" id="%d"><tr><td><a href="http://www.%s/">%s</a></td></tr></table>'
                      % (i + 1, d, d) for i, d in enumerate(sorted({ad[1] for ad in ads})))
    return ('<html><head><meta charset="utf-8"><title>%s</title></head><body><table class="head"><tr><td>%s</td></tr></table>'
            '%s%s</body></html>' % (keyword, divs, tables, natural))


# ---- captcha image: the code drawn with a 5x7 digit font into a PNG ----

FONT = ["01110100011001110101110011000101110", "00100011000010000100001000010001110", "01110100010000100010001000100011111",
        "11110000010000101110000010000111110", "00010001100101010010111110001000010", "11111100001111000001000011000101110",
        "00110010001000011110100011000101110", "11111000010001000100010000100001000", "01110100011000101110100011000101110",
        "01110100011000101111000010001001100"]


def png(code, scale=3):
    width, height = len(code) * 6 * scale + 2 * scale, 11 * scale
    pixels = [[(255, 255, 255)] * width for _ in range(height)]
    for n, digit in enumerate(code):
        for i, bit in enumerate(FONT[int(digit)]):
            if bit == "1":
                x0, y0 = (n * 6 + 1 + i % 5) * scale, (2 + i // 5) * scale
                for y in range(y0, y0 + scale):
                    for x in range(x0, x0 + scale):
                        pixels[y][x] = (20, 40, 120)
    raw = b"".join(b"\0" + bytes(c for p in row for c in p) for row in pixels)

    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data) & 0xFFFFFFFF)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b""))


class Handler(BaseHTTPRequestHandler):
    def log_message(self, *args):
        pass

    def do_GET(self):
        self.route("GET", {})

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8", "replace")
        self.route("POST", {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()})

    def route(self, method, form):
        host = (self.headers.get("Host") or "").split(":")[0]
        url = urlsplit(self.path)
        self.query = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        self.cookies = {k: m.value for k, m in SimpleCookie(self.headers.get("Cookie") or "").items()}
        self.set_cookies = []
        handler = {"cas.baidu.com": self.cas, "www2.baidu.com": self.www2, "fengchao.baidu.com": self.fengchao,
                   "www.baidu.com": self.results, "www.datacenter.example": self.datacenter,
                   "www.vendor.example": self.vendor}.get(host)
        reply = handler(method, url.path, form) if handler else None
        if reply is None:
            return self.send(404, "text/plain", b"not found")
        kind, body = reply
        self.send(200, kind, body if isinstance(body, bytes) else body.encode("utf-8"))

    def send(self, status, kind, body):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        for cookie in self.set_cookies:
            self.send_header("Set-Cookie", cookie)
        self.end_headers()
        self.wfile.write(body)

    def give_token(self, user):
        token = random_text(32, string.ascii_letters + string.digits)
        with LOCK:
            tokens[token] = user["uid"]
        self.set_cookies.append("__CAS__ST__3=%s; Domain=.baidu.com; Path=/" % token)

    def cas(self, method, path, form):
        action = self.query.get("action")
        signed = account("uid", self.cookies.get("LOGINUID"))
        if action == "image":
            key = random_text(16)
            with LOCK:
                captchas[key] = issue("captcha", random_text(4))
            self.set_cookies.append("CAS_IMG=%s; Path=/" % key)
            return "image/png", png(captchas[key])
        if action == "login" and method == "POST":
            with LOCK:
                code = captchas.pop(self.cookies.get("CAS_IMG"), None)
            user = account("name", form.get("entered_login"))
            if not user or user["password"] != form.get("entered_password") or code != form.get("entered_imagecode"):
                return "text/html", "<html><body>用户名、密码或验证码错误</body></html>"
            self.set_cookies.append("LOGINUID=%s; Path=/" % user["uid"])
            return "text/html", "<html><body>登录成功</body></html>"
        if action == "check":
            if signed and not signed["phone"]:
                self.give_token(signed)
            return "text/html", "<html><body>check</body></html>"
        if action == "smsValidate" and method == "GET" and signed:
            with LOCK:
                sms_codes[signed["uid"]] = issue("sms", random_text(6))
            return "text/html", "<html><body>短信验证码已发送至绑定手机</body></html>"
        if action == "smsSend" and signed:
            if form.get("mobile") != signed["phone"]:
                return reply_json({"status": "1", "errmsg": "手机号码不匹配", "data": ""})
            with LOCK:
                sms_codes[signed["uid"]] = issue("sms", random_text(6))
            return reply_json({"status": "0", "errmsg": "", "data": "短信已发送"})
        if action == "smsValidate" and method == "POST" and signed:
            with LOCK:
                right = sms_codes.get(signed["uid"]) == form.get("code")
            if right:
                self.give_token(signed)
            return "text/html", "<html><body>%s</body></html>" % ("验证成功" if right else "验证码错误")
        return None

    def www2(self, method, path, form):
        if path != "/user/user_edit.php":
            return None
        user = account("uid", self.query.get("uid"))
        with LOCK:
            signed_in = user and tokens.get(self.cookies.get("__CAS__ST__3")) == user["uid"]
        if not signed_in:
            return "text/html", "<html><body>请登录</body></html>"
        return "text/html", ("<html><body><table><tr><td>用户名:%s</td></tr><tr><td>URL:<div>http://www.%s</div><br></td></tr>"
                             "</table></body></html>" % (user["name"], user["domain"]))

    def fengchao(self, method, path, form):
        if path == "/indexAction.do":
            return "text/html", "<html><body>fengchao</body></html>"
        if path != "/nirvana/request.ajax" or method != "POST":
            return None
        with LOCK:
            user = account("uid", tokens.get(form.get("token")))
        if not user or user["uid"] != form.get("userid"):
            return reply_json({"status": 401, "errorCode": {"code": 401, "message": "token"}, "data": None})
        api = self.query.get("path")
        params = json.loads(form.get("params") or "{}")
        if api == "GET/material" and params.get("level") == "useracct":
            acct = {"userstat": "1", "balance": user["balance"], "todaypaysum": user["todaypaysum"]}
            return reply_json({"status": 200, "errorCode": None, "data": {"listData": [acct]}})
        if api == "MOD/keyword":
            ids = params.get("winfoid") or []
            with LOCK:
                if not ids or any(i not in user["keywords"] for i in ids):
                    return reply_json({"status": 400, "errorCode": {"code": 400, "message": "winfoid"}})
                for i in ids:
                    user["keywords"][i][1] = float(params["items"]["bid"])
            return reply_json({"status": 200, "errorCode": None, "data": ids})
        if api == "GET/Preview":
            return "text/html", ads_page(unquote_plus(params.get("keyword", "")))
        return None

    def results(self, method, path, form):
        if path != "/s":
            return None
        keyword = parse_qs(urlsplit(self.path).query, encoding="gb2312").get("wd", [""])[0]
        return "text/html", ads_page(keyword)

    def datacenter(self, method, path, form):
        if "/Odsuserlogin/getuserlogin/" not in path:
            return None
        return reply_json({"status": 0, "info": "该用户未授权", "data": None})


    def vendor(self, method, path, form):
        files = os.path.join(UPDATE, "Soft_Intelligent")
        if path == "/ziyuan/Update.xml":
            with open(os.path.join(UPDATE, "versions.json"), encoding="utf-8") as f:
                versions = "".join("<VersionList><Version>%s</Version><Time>%s</Time><Content>%s</Content></VersionList>"
                                   % (escape(v["version"]), escape(v["time"]), escape(v["content"])) for v in json.load(f))
            downloads = ""
            for folder, _, names in sorted(os.walk(files)):
                for name in sorted(names):
                    full = os.path.join(folder, name)
                    with open(full, "rb") as f:
                        digest = "-".join("%02X" % b for b in hashlib.md5(f.read()).digest())
                    link = "http://www.vendor.example/ziyuan/Soft_Intelligent/" + os.path.relpath(full, files).replace(os.sep, "/")
                    downloads += "<DownLoadList><DownLoadLink>%s</DownLoadLink><HashCode>%s</HashCode></DownLoadList>" % (escape(link), digest)
            return "text/xml", ('<?xml version="1.0" encoding="utf-8"?><Update><VersionInfo>%s</VersionInfo>'
                                "<DownLoadInfo>%s</DownLoadInfo></Update>" % (versions, downloads))
        full = os.path.normpath(os.path.join(files, unquote(path[len("/ziyuan/Soft_Intelligent/"):])))
        if path.startswith("/ziyuan/Soft_Intelligent/") and full.startswith(files + os.sep) and os.path.isfile(full):
            with open(full, "rb") as f:
                return "application/octet-stream", f.read()
        return None


class SyncPeer(socketserver.BaseRequestHandler):
    def handle(self):
        keyword, _, url = self.request.recv(1024).decode("utf-8", "replace").partition("^")
        self.request.sendall(("%d^%d" % rank_of(keyword, url)).encode("utf-8"))


def main():
    http = ThreadingHTTPServer(("127.0.0.1", 80), Handler)
    https = ThreadingHTTPServer(("127.0.0.1", 443), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(STATE, "server.crt"), os.path.join(STATE, "server.key"))
    https.socket = context.wrap_socket(https.socket, server_side=True)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    peer = socketserver.ThreadingTCPServer(("127.0.0.1", 60000), SyncPeer)
    for server in (http, https, peer):
        threading.Thread(target=server.serve_forever, daemon=True).start()
    open(os.path.join(STATE, "ready"), "w").close()
    threading.Event().wait()


if __name__ == "__main__":
    main()
