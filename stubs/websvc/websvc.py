#!/usr/bin/env python3
"""A stand-in for the registration web service (SOAP 1.1 ASMX, namespace http://OPPRegistration.org/).

It answers the calls that JallaVo.ProgRegistration.WebService makes:
- GET of the .asmx page (the reachability check): 200.
- Register: kept as one file DATA/Register-<time>.xml (the SOAP request as sent); empty answer.
- NotifyUsageEx: kept as DATA/NotifyUsageEx-<time>.xml; answers Success=true and
  IsActivationRevoked=false, or true while a file DATA/revoke exists.
- every licence call (GetActivationKey, GetActivationKeyForPC, GetActivationKeyEx,
  SetActivationKeyUsed, CreateWebshopActivationTemplate) gets a SOAP fault; RevokeActivation
  answers Revoked=false. No key is ever given. Any other call gets a SOAP fault too.

    python3 websvc.py DATA [--port 8731]

It prints its address (http://127.0.0.1:PORT/webservice.asmx); JallaVo uses it when
JALLAVO_WEBSERVICE_URL is set to that address. Port 0 takes a free port.
"""
import argparse, os, sys
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.etree import ElementTree as ET

NS = "http://OPPRegistration.org/"
SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
RECORDED = ("Register", "NotifyUsageEx")
REFUSED = "The activation service is not available."
ENVELOPE = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s" '
            'xmlns:xsi="http://www.w3.org/2001/XMLSchema-instance" xmlns:xsd="http://www.w3.org/2001/XMLSchema">'
            '<soap:Body>%%s</soap:Body></soap:Envelope>' % SOAP)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, body, ctype="text/xml; charset=utf-8"):
        body = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(body)

    def is_asmx(self):
        return self.path.split("?")[0].lower().endswith(".asmx")

    def do_GET(self):
        if self.is_asmx():
            self.reply(200, "<html><body><h1>WebService</h1><p>Registration web service.</p></body></html>",
                       "text/html; charset=utf-8")
        else:
            self.reply(404, "Not found", "text/plain; charset=utf-8")

    do_HEAD = do_GET

    def answer(self, method, result=""):
        self.reply(200, ENVELOPE % ('<%sResponse xmlns="%s">%s</%sResponse>' % (method, NS, result, method)))

    def fault(self, text, code="soap:Server"):
        self.reply(500, ENVELOPE % ("<soap:Fault><faultcode>%s</faultcode><faultstring>%s</faultstring>"
                                    "<detail /></soap:Fault>" % (code, text)))

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if not self.is_asmx():
            return self.reply(404, "Not found", "text/plain; charset=utf-8")
        try:
            body = ET.fromstring(raw).find("{%s}Body" % SOAP)
            call = body[0].tag
        except (ET.ParseError, TypeError, IndexError):
            return self.fault("The request is not a SOAP 1.1 message.", "soap:Client")
        method = call.split("}")[-1]
        if not call.startswith("{%s}" % NS):
            return self.fault("Unknown call: %s" % call, "soap:Client")
        if method in RECORDED:
            name = "%s-%s.xml" % (method, datetime.now().strftime("%Y%m%d-%H%M%S-%f"))
            with open(os.path.join(self.server.data, name), "wb") as f:
                f.write(raw)
        if method == "Register":
            self.answer(method)
        elif method == "NotifyUsageEx":
            revoked = os.path.exists(os.path.join(self.server.data, "revoke"))
            self.answer(method, "<NotifyUsageExResult><Success>true</Success><IsActivationRevoked>%s"
                                "</IsActivationRevoked></NotifyUsageExResult>" % str(revoked).lower())
        elif method == "RevokeActivation":
            self.answer(method, "<RevokeActivationResult><Revoked>false</Revoked><ReasonNot>%s</ReasonNot>"
                                "</RevokeActivationResult>" % REFUSED)
        else:
            self.fault(REFUSED if method.startswith(("GetActivationKey", "SetActivationKeyUsed", "CreateWebshop"))
                       else "Unknown call: %s" % method)


def main():
    ap = argparse.ArgumentParser(description="Stand-in for the registration web service.")
    ap.add_argument("data", help="folder that keeps the registrations and usage notices")
    ap.add_argument("--port", type=int, default=8731)
    args = ap.parse_args()
    os.makedirs(args.data, exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.data = args.data
    print("http://127.0.0.1:%d/webservice.asmx" % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == "__main__":
    main()
