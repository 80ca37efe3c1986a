#!/usr/bin/env python3
"""Stand-in for the maker's web server (not the real one): serves on 127.0.0.1 at the port given on
its command line and is also the HTTP proxy that the program is set to use, so that the host names
that the code holds reach it unchanged. Its data, the registered users and the tool sets, is kept in
the JSON file given on its command line: {"users": [...], "toolsets": [{"Crimps_number": 0, ...}]}.

    python3 stubs/server.py PORT DATAFILE
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse
from xml.sax.saxutils import escape

# the fields that UserRegistrationForm.GetFormString sends, all required
REQUIRED = ["firstname", "lastname", "company_name", "company_address1", "company_zip",
            "company_city", "company_country", "phone", "mail"]


def load():
    if not os.path.exists(DATA):
        return {"users": [], "toolsets": []}
    with open(DATA, encoding="utf-8") as f:
        return json.load(f)


def save(data):
    with open(DATA, "w", encoding="utf-8") as f:
        json.dump(data, f, ensure_ascii=False, indent=1)


class Handler(BaseHTTPRequestHandler):
    def answer(self, text, kind="text/plain"):
        body = text.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind + "; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        self.answer("OK")

    def do_POST(self):
        page = urlparse(self.path).path.rsplit("/", 1)[-1]
        length = int(self.headers.get("Content-Length", 0))
        form = parse_qs(self.rfile.read(length).decode("ascii"))
        if page == "RegisterUserToSQL.php":
            user = {key: form[key][0] for key in REQUIRED if key in form}
            if len(user) < len(REQUIRED):
                return self.answer("Failed")
            data = load()
            data["users"].append(user)
            save(data)
            return self.answer("Success")
        if page == "getXMLfromSQL.php" and form.get("object") == ["ToolSetCollection"]:
            sets = "".join("<SettingsClass>" + "".join("<%s>%s</%s>" % (k, escape(str(v)), k) for k, v in s.items())
                           + "</SettingsClass>" for s in load()["toolsets"])
            return self.answer("<ArrayOfSettingsClass>" + sets + "</ArrayOfSettingsClass>", "text/xml")
        self.send_error(404)

    def log_message(self, fmt, *args):
        sys.stderr.write("server: " + fmt % args + "\n")


if __name__ == "__main__":
    DATA = sys.argv[2]
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
