#!/usr/bin/env python3
# Stand-in for the Mutlucell SMS gateway (smsgw-ws/sndblkex) that clsMutlucellApi.SmsGonder posts
# to: a local HTTP server on 127.0.0.1 reading the posted <smspack> XML. It answers "$<id>" for an
# accepted message, "20" for a post it cannot read and "23" for a wrong user name or password, and
# appends each accepted message as one JSON line to the --kayit file. Nothing is sent anywhere.
#   python3 stubs/sms/smsgw.py --port 8706 --ka KULLANICI --pwd SIFRE --kayit /tmp/sms.jsonl
# The port is the one in App.config's SmsAdresi; --ka/--pwd are the account the database holds
# (LANRERO_GENEL_PARAMETRELER M_KULLANICI_ADI / M_SIFRE).
import argparse
import json
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ap = argparse.ArgumentParser()
ap.add_argument("--port", type=int, default=8706)
ap.add_argument("--ka", required=True)
ap.add_argument("--pwd", required=True)
ap.add_argument("--kayit", required=True)
args = ap.parse_args()

kilit = threading.Lock()
sayac = 0


def cevap(govde):
    global sayac
    try:
        kok = ET.fromstring(govde)
        mesaj = kok.find("mesaj")
        metin, nums = mesaj.find("metin").text or "", mesaj.find("nums").text or ""
        if kok.tag != "smspack" or not nums.strip():
            return "20"
    except (ET.ParseError, AttributeError):
        return "20"
    if kok.get("ka") != args.ka or kok.get("pwd") != args.pwd:
        return "23"
    with kilit:
        sayac += 1
        with open(args.kayit, "a", encoding="utf-8") as f:
            f.write(json.dumps({"id": sayac, "ka": kok.get("ka"), "org": kok.get("org"), "metin": metin,
                                "nums": [n.strip() for n in nums.split(",")]}, ensure_ascii=False) + "\n")
        return "$%d" % sayac


class Isleyici(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def do_POST(self):
        govde = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        yanit = cevap(govde) if self.path == "/smsgw-ws/sndblkex" else None
        if yanit is None:
            self.send_error(404)
            return
        veri = yanit.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=UTF-8")
        self.send_header("Content-Length", str(len(veri)))
        self.end_headers()
        self.wfile.write(veri)

    def log_message(self, *a):
        pass


ThreadingHTTPServer(("127.0.0.1", args.port), Isleyici).serve_forever()
