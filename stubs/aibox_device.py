#!/usr/bin/env python3
"""Stand-in for an AI video-analytics box (ZN-AIBOX16 / ZN-AIBOX8 / ZN-AIBOX4) HTTP(S) API.

Used to run and test the tray program (src/Gardevan/Aibox/aibox.cs) without hardware. It is NOT
a real device: one process is one box, all state lives in memory and is lost on exit. It serves
every call the client makes, on one port (HTTP, or HTTPS with --https --cert --key),
and also accepts TCP connections on the RTSP port (answers an RTSP OPTIONS with 200, no video).

    python3 stubs/aibox_device.py --port 8443 --rtsp-port 5554 --https --cert c.pem --key k.pem

For HTTPS, use a self-signed cert for CN=localhost, trust it with `cert-sync --user c.pem`, and
register the device as localhost.

Auth: every call needs Basic auth (default ADMIN:1234; 401 otherwise), except the firmware
upload/ and run/ calls, which need "Authorization: Bearer <token from login/>" plus the
X-Auth-Token / X-Auth-Expires pair returned by fwupdate/ready/.

Firmware-content convention: the client always names the uploaded part "file", so the new
version is read from the uploaded bytes. A test firmware file must BEGIN with its own version
text "CODE.a.b.c.d" (e.g. "72310.1.2.0.0"). If it does, CODE matches this box's model
(72310 / 72210 / 72110) and the collected chunks add up to the size announced to ready/,
fwupdate/progress/ climbs 50, 100, 150 and ends at 200 (done) and GetInfo reports that version
as swver; otherwise progress ends at 500 (failed). With --fail-upload every upload/ chunk is
answered 500, as by a box that cannot store the file.

Time bounds: sts/ets of the system and event logs are Unix MILLISECONDS (what the client sends);
records carry microseconds and are compared as sys_ts_us // 1000. Missing/empty bound = no bound.
"""
import argparse
import base64
import colorsys
import email.parser
import email.policy
import json
import random
import re
import secrets
import socket
import ssl
import struct
import sys
import threading
import time
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

MODELS = {"ZN-AIBOX16": (16, 72310), "ZN-AIBOX8": (8, 72210), "ZN-AIBOX4": (4, 72110)}
ALGOS = ["mot_human_car_mid_3", "lpr_eu_normal", "facep_rec_1", "mot_human_far_3",
         "fallen_person_mid", "mot_fire_smoke_far_3"]      # ids from Aibox.Algos in aibox.cs
TPL_INT = {"id", "action_delay", "post_secs", "pre_secs", "videoclip_post_secs", "videoclip_pre_secs"}
TPL_BOOL = {"cert", "is_snapshot", "is_snapshot_crop", "is_videoclip"}
TPL_OBJ = {"custom_header", "query_string"}
VERSION_RE = re.compile(rb"(\d+)\.(\d+)\.(\d+)\.(\d+)\.(\d+)")
FACE = {"face_id": 7, "face_name": "jan kowalski", "face_groups": "staff",
        "face_gender": "male", "face_age": 41}
# (trigger_type, trigger_name, rule_name, class_info, faces)
TRIGGERS = [("intrusion", "Strefa A", "Wtargnięcie", '["person"]', None),
            ("line_cross", "Linia 1", "Przekroczenie linii", '["car"]', None),
            ("loitering", "Strefa B", "Wałęsanie się", '["person"]', None),
            ("face", "Wejście", "Rozpoznanie twarzy", '["face"]', FACE)]


class Fail(Exception):
    """Raised by a handler to answer an error: Fail(400, "why")."""

    def __init__(self, code, msg):
        super().__init__(msg)
        self.code = code


def now_us():
    return time.time_ns() // 1000


def make_png(ch, w=320, h=180):
    """A w x h RGB PNG: a channel-dependent colour, a lighter band, ch+1 white squares top-left."""
    r, g, b = (int(c * 255) for c in colorsys.hsv_to_rgb((ch * 0.13) % 1.0, 0.7, 0.8))
    base, white = bytes((r, g, b)), b"\xff\xff\xff"
    light = bytes(min(c + 60, 255) for c in (r, g, b))
    rows = []
    for y in range(h):
        px = light if 110 <= y < 140 else base
        row = bytearray(px * w)
        if 8 <= y < 18:
            for k in range(min(ch + 1, 24)):
                x = 8 + k * 13
                row[x * 3:(x + 10) * 3] = white * 10
        rows.append(b"\x00" + bytes(row))

    def chunk(tag, data):
        return struct.pack(">I", len(data)) + tag + data + struct.pack(">I", zlib.crc32(tag + data) & 0xFFFFFFFF)
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(b"".join(rows), 9)) + chunk(b"IEND", b""))


def parse_multipart(content_type, body):
    """multipart/form-data body -> {part name: bytes}, using the email package."""
    if not content_type.lower().startswith("multipart/"):
        raise Fail(400, "expected multipart/form-data")
    msg = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(
        b"Content-Type: " + content_type.encode("latin-1") + b"\r\n\r\n" + body)
    if not msg.is_multipart():
        raise Fail(400, "malformed multipart body")
    parts = {}
    for part in msg.iter_parts():
        name = part.get_param("name", header="content-disposition")
        if name:
            parts[name] = part.get_payload(decode=True) or b""
    return parts


def bound(query, key):
    text = query.get(key, [""])[0].strip()
    if not text:
        return None
    try:
        return int(text)
    except ValueError:
        raise Fail(400, f"{key} must be an integer (Unix ms)")


def in_range(ts_us, sts, ets):
    ms = ts_us // 1000
    return (sts is None or ms >= sts) and (ets is None or ms <= ets)


class Box:
    """All state of one device, guarded by one lock."""

    def __init__(self, a):
        self.lock = threading.RLock()
        self.model = a.model
        self.num_ch, self.code = MODELS[a.model]
        self.mac = a.mac or "00:1E:C0:%02X:%02X:%02X" % (self.num_ch, (a.port >> 8) & 255, a.port & 255)
        self.swver = a.swver or f"{self.code}.1.0.0.0"
        self.user, self.password, self.alarm_in = a.user, a.password, a.alarm_in
        self.booted = time.monotonic()
        self.disarmed = False
        self.osd = dict(bbox=True, class_name=True, debug=False, filtered=False, trajectory=False,
                        triggered_only=False, widget=True, zone=True)
        self.snapshot = {"quality": "720p"}
        self.quality = {"multiview": 2, "singleview": 4}
        self.templates = [
            dict(id=1, action_delay=0, name="alarm-http", proto="http", method="post", auth="none",
                 authpass="", authuser="", cert=False, url="http://192.168.1.50:8080/alarm",
                 msg='{"event":"alarm"}', is_snapshot=True, post_secs=2, pre_secs=2,
                 is_snapshot_crop=False, is_videoclip=False, videoclip_post_secs=5,
                 videoclip_pre_secs=5, custom_header=None, query_string=None),
            dict(id=2, action_delay=3, name="vms-notify", proto="https", method="get", auth="basic",
                 authpass="secret", authuser="operator", cert=True, url="https://vms.local/api/notify",
                 msg="", is_snapshot=False, post_secs=0, pre_secs=0, is_snapshot_crop=False,
                 is_videoclip=True, videoclip_post_secs=10, videoclip_pre_secs=3,
                 custom_header=None, query_string=None)]
        self.sources, self.states = [], []
        for i in range(self.num_ch):
            online = i % 4 != 3                       # every 4th source has no stream
            self.sources.append({"ai": ALGOS[(i // 2) % len(ALGOS)] if i % 2 == 0 else "",
                                 "name": f"CAM {i + 1:02d}", "no": i, "state": 1 if online else 0,
                                 "type": "rtsp", "url": f"rtsp://192.168.1.{101 + i}:554/stream1"})
            info = {"bytes": 240000 + 1000 * i, "fps": 25.0, "h": 1080, "w": 1920} if online else None
            self.states.append({"info": info, "state": 1 if online else 0})
        self.syslog, self.events = [], []
        self.login_tokens = set()
        self.fw = None                                # current firmware upgrade session
        self.fail_upload = a.fail_upload
        self.log_sys("system.evt.boot")
        t0 = now_us()
        for minutes in (27, 21, 14, 8, 3):
            self.add_event(t0 - minutes * 60_000_000 - random.randint(0, 30_000_000))

    def uptime(self):
        return int(time.monotonic() - self.booted)

    def log_sys(self, key, p1="", p2="", p3=""):
        with self.lock:
            self.syslog.append({"id": len(self.syslog) + 1, "event_key": key, "sys_ts_us": now_us(),
                                "param1": p1, "param2": p2, "param3": p3})

    def add_event(self, ts_us=None):
        with self.lock:
            eid = len(self.events) + 1
            ts = ts_us or now_us()
            ttype, tname, rname, cls, faces = TRIGGERS[eid % len(TRIGGERS)]
            self.events.append({"id": eid, "actions": ["http"] if eid % 2 else [],
                                "ch": random.randrange(self.num_ch), "class_info": cls,
                                "faces": dict(faces) if faces else None,
                                "src_ts_us": ts - random.randint(50_000, 400_000), "sys_ts_us": ts,
                                "rule_name": rname, "trigger_name": tname, "trigger_type": ttype})


class Handler(BaseHTTPRequestHandler):
    """Routes each request to a method that returns the JSON answer (or PNG bytes) or raises Fail."""
    protocol_version = "HTTP/1.1"
    server_version = "AiboxStandIn/1.0"
    timeout = 120

    # ---- plumbing -------------------------------------------------------------------------------
    def do_GET(self):
        self.dispatch("GET")

    def do_POST(self):
        self.dispatch("POST")

    def do_PUT(self):
        self.dispatch("PUT")

    @property
    def box(self):
        return self.server.box

    def read_body(self):
        if "chunked" in self.headers.get("Transfer-Encoding", "").lower():
            out = b""
            while True:
                size = int(self.rfile.readline().split(b";")[0].strip() or b"0", 16)
                if size == 0:
                    while self.rfile.readline() not in (b"\r\n", b"\n", b""):
                        pass
                    return out
                out += self.rfile.read(size)
                self.rfile.readline()
        n = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(n) if n > 0 else b""

    def send(self, code, obj, extra=None):
        if isinstance(obj, bytes):
            body, ctype = obj, "image/png"
        else:
            body, ctype = json.dumps(obj, ensure_ascii=False).encode("utf-8"), "application/json; charset=utf-8"
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        for k, v in (extra or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)

    def json_body(self):
        try:
            data = json.loads(self.body.decode("utf-8") or "{}")
        except (UnicodeDecodeError, ValueError):
            raise Fail(400, "body is not JSON")
        if not isinstance(data, dict):
            raise Fail(400, "body must be a JSON object")
        return data

    def log_request(self, code="-", size="-"):
        self.log_message("%s %s -> %s", self.command, self.path, getattr(code, "value", code))

    def log_message(self, fmt, *args):
        sys.stderr.write(f"{time.strftime('%H:%M:%S')} {self.client_address[0]} {fmt % args}\n")

    def basic_ok(self):
        auth = self.headers.get("Authorization", "")
        if not auth.lower().startswith("basic "):
            return False
        try:
            user, _, pw = base64.b64decode(auth[6:].strip()).decode("utf-8").partition(":")
        except (ValueError, UnicodeDecodeError):
            return False
        with self.box.lock:
            return user == self.box.user and pw == self.box.password

    def fw_auth_ok(self):
        auth = self.headers.get("Authorization", "")
        bearer = auth[7:].strip() if auth.lower().startswith("bearer ") else ""
        with self.box.lock:
            fw = self.box.fw
            return (bearer in self.box.login_tokens and fw is not None
                    and self.headers.get("X-Auth-Token", "") == fw["token"]
                    and self.headers.get("X-Auth-Expires", "").strip() == str(fw["expires"])
                    and time.time() < fw["expires"])

    def dispatch(self, method):
        self.body = self.read_body()                  # always read it: keeps the connection in step
        url = urlsplit(self.path)
        path = re.sub("/+", "/", url.path).strip("/")  # ChangePWD's URL holds "//api/..."
        self.query = parse_qs(url.query, keep_blank_values=True)
        fw_call = method == "POST" and path in ("api/system/management/fwupdate/upload",
                                                "api/system/management/fwupdate/run")
        if not (self.fw_auth_ok() if fw_call else self.basic_ok()):
            return self.send(401, {"error": "unauthorized"},
                             None if fw_call else {"WWW-Authenticate": 'Basic realm="aibox"'})
        m = re.fullmatch(r"api/rule/es/actions/httpcbs/(\d+)", path)
        try:
            if m and method == "PUT":
                answer = self.put_template(int(m.group(1)))
            elif (method, path) in ROUTES:
                answer = ROUTES[(method, path)](self)
            else:
                raise Fail(404, f"no such call: {method} /{path}/")
        except Fail as e:
            return self.send(e.code, {"error": str(e)})
        self.send(200, answer)

    # ---- system ---------------------------------------------------------------------------------
    def get_info(self):
        b = self.box
        with b.lock:
            return {"mac": b.mac, "model": b.model, "num_ch": b.num_ch, "swver": b.swver,
                    "uptime": b.uptime(), "vendor": "AIBOX stand-in"}

    def reboot(self):
        b = self.box
        with b.lock:
            b.booted = time.monotonic()
            b.login_tokens.clear()
            b.fw = None
            b.log_sys("system.evt.reboot", b.user, self.client_address[0])
        return {}

    def get_network(self):
        ipv6 = {"enabled": False, "ipaddr": "", "prefix": 64, "gateway": ""}
        return {"eth0": {"dhcpon": 0, "ipaddr": "192.168.1.100", "subnet": "255.255.255.0",
                         "gateway": "192.168.1.1", "dns1": "192.168.1.1", "dns2": "8.8.8.8",
                         "linklocal_ipaddr": "fe80::21e:c0ff:fe00:100", "ipv6": ipv6},
                "eth1": {"dhcpon": 1, "ipaddr": "10.10.0.57", "subnet": "255.255.0.0",
                         "gateway": "10.10.0.1", "dns1": "10.10.0.1", "dns2": "",
                         "linklocal_ipaddr": "fe80::21e:c0ff:fe00:101", "ipv6": ipv6}}

    # ---- arm / disarm ---------------------------------------------------------------------------
    def get_disarm(self):
        with self.box.lock:
            return {"alarm_in": self.box.alarm_in, "is_disarmed": self.box.disarmed}

    def set_disarm(self):
        req = self.json_body().get("is_disarm_req")
        if not isinstance(req, bool):
            raise Fail(400, "is_disarm_req must be a bool")
        b = self.box
        with b.lock:
            if req != b.disarmed:
                b.disarmed = req
                b.log_sys("system.evt.disarm" if req else "system.evt.arm", b.user, self.client_address[0])
            return {"alarm_in": b.alarm_in, "is_disarmed": b.disarmed}

    # ---- display --------------------------------------------------------------------------------
    def get_snapshot(self):
        try:
            ch = int(self.query.get("ch", [""])[0])
        except ValueError:
            raise Fail(400, "ch must be an integer")
        if ch < 0:
            raise Fail(400, "ch must be >= 0")
        return make_png(ch)

    def get_osd(self):
        with self.box.lock:
            return dict(self.box.osd)

    def set_osd(self):
        data = self.json_body()
        with self.box.lock:
            new = dict(self.box.osd)
            for k in new.keys() & data.keys():
                if not isinstance(data[k], bool):
                    raise Fail(400, f"{k} must be a bool")
                new[k] = data[k]
            self.box.osd = new
            return dict(new)

    def get_snapres(self):
        with self.box.lock:
            return dict(self.box.snapshot)

    def set_snapres(self):
        q = self.json_body().get("quality")
        if q not in ("1080p", "720p", "360p"):
            raise Fail(400, "quality must be 1080p, 720p or 360p")
        with self.box.lock:
            self.box.snapshot = {"quality": q}
            return dict(self.box.snapshot)

    def get_quality(self):
        with self.box.lock:
            return dict(self.box.quality)

    def set_quality(self):
        data = self.json_body()
        with self.box.lock:
            new = dict(self.box.quality)
            for k in new.keys() & data.keys():
                v = data[k]
                if isinstance(v, bool) or not isinstance(v, int) or not 1 <= v <= 5:
                    raise Fail(400, f"{k} must be an int 1..5")
                new[k] = v
            self.box.quality = new
            return dict(new)

    # ---- HTTP action templates ------------------------------------------------------------------
    def get_templates(self):
        with self.box.lock:
            return [dict(t) for t in self.box.templates]

    def put_template(self, tid):
        parts = parse_multipart(self.headers.get("Content-Type", ""), self.body)
        with self.box.lock:
            tpl = next((t for t in self.box.templates if t["id"] == tid), None)
            if tpl is None:
                raise Fail(404, f"no template {tid}")
            new = dict(tpl)
            for key, raw in parts.items():
                if key not in tpl or key == "id":
                    continue
                try:
                    text = raw.decode("utf-8")
                except UnicodeDecodeError:
                    raise Fail(400, f"{key} is not UTF-8")
                if key in TPL_INT:
                    try:
                        new[key] = int(text.strip())
                    except ValueError:
                        raise Fail(400, f"{key} must be an integer")
                elif key in TPL_BOOL:
                    if text.strip().lower() not in ("true", "false"):
                        raise Fail(400, f"{key} must be true or false")
                    new[key] = text.strip().lower() == "true"
                elif key in TPL_OBJ:
                    try:
                        new[key] = json.loads(text) if text.strip() else None
                    except ValueError:
                        new[key] = text
                else:
                    new[key] = text
            tpl.update(new)
            return dict(tpl)

    # ---- sources --------------------------------------------------------------------------------
    def get_sources(self):
        return self.box.sources

    def get_vstates(self):
        return self.box.states

    def set_sources(self):
        try:
            data = json.loads(self.body.decode("utf-8") or "null")
        except (UnicodeDecodeError, ValueError):
            raise Fail(400, "body is not JSON")
        if not isinstance(data, list) or not all(isinstance(v, dict) for v in data):
            raise Fail(400, "body must be a JSON array of sources")
        with self.box.lock:
            self.box.sources = data
            return data

    # ---- users ----------------------------------------------------------------------------------
    def login(self):
        data = self.json_body()
        b = self.box
        with b.lock:
            if data.get("username") != b.user or data.get("password") != b.password:
                raise Fail(401, "invalid username or password")
            token = secrets.token_hex(16)
            b.login_tokens.add(token)
            b.log_sys("system.evt.login_success", b.user, self.client_address[0])
            return {"role": 0, "username": b.user, "token": token}

    def check_pw(self):
        data = self.json_body()
        with self.box.lock:
            return {"valid": data.get("username") == self.box.user
                    and data.get("password") == self.box.password}

    def change_pw(self):
        data = self.json_body()
        new = data.get("password")
        b = self.box
        with b.lock:
            if data.get("username") != b.user:
                raise Fail(400, "unknown username")
            if not isinstance(new, str) or not new:
                raise Fail(400, "password must be a non-empty string")
            b.password = new
            b.log_sys("system.evt.edit_user", b.user, self.client_address[0])
            return {"no": 0, "role": 0, "username": b.user, "password": new}

    # ---- logs -----------------------------------------------------------------------------------
    def get_syslog(self):
        sts, ets = bound(self.query, "sts"), bound(self.query, "ets")
        with self.box.lock:
            return [dict(r) for r in reversed(self.box.syslog) if in_range(r["sys_ts_us"], sts, ets)]

    def get_events(self):
        sts, ets = bound(self.query, "sts"), bound(self.query, "ets")
        ttype = self.query.get("trigger_type", [""])[0].strip()
        with self.box.lock:
            return [dict(e) for e in reversed(self.box.events) if in_range(e["sys_ts_us"], sts, ets)
                    and (not ttype or e["trigger_type"] == ttype)]

    # ---- firmware -------------------------------------------------------------------------------
    def fw_ready(self):
        size = self.json_body().get("filesize")
        if isinstance(size, bool) or not isinstance(size, int) or size <= 0:
            raise Fail(400, "filesize must be a positive integer")
        with self.box.lock:
            fw = self.box.fw = {"token": secrets.token_hex(16), "expires": int(time.time()) + 3600,
                                "filesize": size, "chunks": {}, "progress": None, "result": None}
            return {"expires": fw["expires"], "token": fw["token"]}

    def upgrade_session(self):
        if self.box.fw is None:                       # e.g. a reboot came in between
            raise Fail(401, "no upgrade session")
        return self.box.fw

    def fw_upload(self):
        m = re.fullmatch(r"\s*bytes\s+(\d+)-(\d+)/(\d+)\s*", self.headers.get("Content-Range", ""))
        if not m:
            raise Fail(400, "missing or malformed Content-Range")
        start, end, total = map(int, m.groups())     # the client's end is the position after the chunk
        data = parse_multipart(self.headers.get("Content-Type", ""), self.body).get("file")
        if data is None:
            raise Fail(400, "no part named 'file'")
        with self.box.lock:
            fw = self.upgrade_session()
            if self.box.fail_upload:
                raise Fail(500, "cannot store the firmware chunk")
            if total != fw["filesize"] or end - start != len(data):
                raise Fail(400, f"range {start}-{end}/{total} does not fit {len(data)} bytes "
                                f"of a {fw['filesize']}-byte file")
            fw["chunks"][start] = data
        return {"received": len(data)}

    def fw_run(self):
        with self.box.lock:
            fw = self.upgrade_session()
            pos = 0                                   # length of the gap-free run from byte 0
            for start in sorted(fw["chunks"]):
                if start != pos:
                    break
                pos += len(fw["chunks"][start])
            m = VERSION_RE.match(fw["chunks"].get(0, b"")[:64])
            ok = pos == fw["filesize"] and m is not None and int(m.group(1)) == self.box.code
            fw["result"] = m.group(0).decode() if ok else None
            fw["progress"] = 0
        return {}

    def fw_progress(self):
        b = self.box
        with b.lock:
            fw = b.fw
            if fw is None or fw["progress"] is None:
                return {"progress": 0}
            if fw["progress"] < 150:
                fw["progress"] += 50
            elif fw["progress"] == 150:
                fw["progress"] = 200 if fw["result"] else 500
                if fw["result"]:
                    b.swver = fw["result"]
                    b.log_sys("system.evt.fw_upgrade", b.user, self.client_address[0], b.swver)
            return {"progress": fw["progress"]}


ROUTES = {
    ("GET", "api/system/info"): Handler.get_info,
    ("POST", "api/system/management/reboot"): Handler.reboot,
    ("GET", "api/network/ip"): Handler.get_network,
    ("GET", "api/rule/es/disarm"): Handler.get_disarm,
    ("POST", "api/rule/es/disarm"): Handler.set_disarm,
    ("GET", "api/snapshot/jpeg"): Handler.get_snapshot,
    ("GET", "api/display/osd"): Handler.get_osd,
    ("POST", "api/display/osd"): Handler.set_osd,
    ("GET", "api/display/snapshot"): Handler.get_snapres,
    ("PUT", "api/display/snapshot"): Handler.set_snapres,
    ("GET", "api/display/quality"): Handler.get_quality,
    ("PUT", "api/display/quality"): Handler.set_quality,
    ("GET", "api/rule/es/actions/httpcbs"): Handler.get_templates,
    ("GET", "api/network/vsources"): Handler.get_sources,
    ("GET", "api/network/vsources/vstates"): Handler.get_vstates,
    ("PUT", "api/network/vsources"): Handler.set_sources,
    ("POST", "login"): Handler.login,
    ("POST", "api/user/management/checkpw"): Handler.check_pw,
    ("POST", "api/user/management/0"): Handler.change_pw,
    ("GET", "api/rule/es/system-log"): Handler.get_syslog,
    ("GET", "api/rule/es/event-log"): Handler.get_events,
    ("POST", "api/system/management/fwupdate/ready"): Handler.fw_ready,
    ("POST", "api/system/management/fwupdate/upload"): Handler.fw_upload,
    ("POST", "api/system/management/fwupdate/run"): Handler.fw_run,
    ("GET", "api/system/management/fwupdate/progress"): Handler.fw_progress,
}


class Server(ThreadingHTTPServer):
    daemon_threads = True

    def handle_error(self, request, client_address):
        print(f"{time.strftime('%H:%M:%S')} {client_address[0]} connection error: "
              f"{sys.exc_info()[1]!r}", file=sys.stderr)


def rtsp_listener(bind, port):
    """Accept TCP connections on the RTSP port; answer an OPTIONS with 200, then close."""
    srv = socket.create_server((bind, port))

    def handle(conn):
        with conn:
            conn.settimeout(2)
            try:
                data = conn.recv(4096)
                if data.startswith(b"OPTIONS"):
                    m = re.search(rb"CSeq:\s*(\d+)", data, re.I)
                    conn.sendall(b"RTSP/1.0 200 OK\r\nCSeq: " + (m.group(1) if m else b"1")
                                 + b"\r\nPublic: OPTIONS, DESCRIBE\r\n\r\n")
            except OSError:
                pass

    def serve():
        while True:
            conn, _ = srv.accept()
            threading.Thread(target=handle, args=(conn,), daemon=True).start()
    threading.Thread(target=serve, daemon=True).start()


def event_generator(box, interval):
    while True:
        time.sleep(interval)
        box.add_event()


def main():
    p = argparse.ArgumentParser(
        description="In-memory stand-in for an AI box's HTTP(S) API (not a real device).")
    p.add_argument("--bind", default="127.0.0.1")
    p.add_argument("--port", type=int, default=8443, help="HTTP(S) API port (default 8443)")
    p.add_argument("--rtsp-port", type=int, default=5554, help="RTSP port that accepts TCP (default 5554)")
    p.add_argument("--model", choices=list(MODELS), default="ZN-AIBOX16")
    p.add_argument("--mac", help="MAC to report (default derived from model and port)")
    p.add_argument("--user", default="ADMIN")
    p.add_argument("--password", default="1234")
    p.add_argument("--swver", help='firmware version (default "<CODE>.1.0.0.0")')
    p.add_argument("--https", action="store_true", help="serve TLS (needs --cert and --key)")
    p.add_argument("--cert", help="PEM certificate")
    p.add_argument("--key", help="PEM private key")
    p.add_argument("--alarm-in", type=int, default=0,
                   help="alarm_in reported by the disarm endpoint (>0: box controlled locally)")
    p.add_argument("--event-interval", type=float, default=20,
                   help="seconds between generated events (0 disables; default 20)")
    p.add_argument("--fail-upload", action="store_true", help="answer 500 to every firmware upload chunk")
    a = p.parse_args()
    if a.https and not (a.cert and a.key):
        p.error("--https needs --cert and --key")
    if a.swver and not re.fullmatch(rf"{MODELS[a.model][1]}(\.\d+){{4}}", a.swver):
        p.error(f"--swver must look like {MODELS[a.model][1]}.a.b.c.d for {a.model}")

    box = Box(a)
    server = Server((a.bind, a.port), Handler)
    server.box = box
    if a.https:
        ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        ctx.load_cert_chain(a.cert, a.key)
        # The handshake runs on first read, in the request's thread, so a slow client
        # cannot block the accept loop.
        server.socket = ctx.wrap_socket(server.socket, server_side=True, do_handshake_on_connect=False)
    rtsp_listener(a.bind, a.rtsp_port)
    if a.event_interval > 0:
        threading.Thread(target=event_generator, args=(box, a.event_interval), daemon=True).start()
    scheme = "https" if a.https else "http"
    print(f"AIBOX stand-in {box.model} swver {box.swver} listening on {scheme}://{a.bind}:{a.port}/ "
          f"(RTSP tcp {a.bind}:{a.rtsp_port}, user {box.user})", flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
