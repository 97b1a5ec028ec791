#!/usr/bin/env python3
"""Stand-in for a ServiceNow instance: a small HTTPS server on 127.0.0.1.

Serves the calls that the web console and the connector make: the field dictionary
(GET /api/now/table/sys_dictionary), incident creation (POST /api/now/v1/table/incident),
the OAuth token endpoint (POST /oauth_token.do), with Basic or Bearer authentication.
Incidents are kept in <state>/incidents.json and can be read back with
GET /api/now/v1/table/incident.

usage: servicenow.py --port 8443 --cert cert.pem --key key.pem --state DIR
"""
import argparse, base64, json, os, secrets, ssl, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

# The instance's accounts: who may read and who may also create incidents.
USERS = {
    "scomconnector": {"password": "Sn0w-Pass!", "create": True},
    "readonly": {"password": "Read0nly-Pass!", "create": False},
}
CLIENTS = {"scom-client": "scom-secret"}

# sys_dictionary rows: (table, element, column_label)
DICTIONARY = [
    ("task", "", ""),
    ("task", "short_description", "Short description"),
    ("task", "description", "Description"),
    ("task", "assignment_group", "Assignment group"),
    ("task", "assigned_to", "Assigned to"),
    ("task", "impact", "Impact"),
    ("task", "urgency", "Urgency"),
    ("task", "cmdb_ci", "Configuration item"),
    ("task", "business_service", "Service"),
    ("task", "service_offering", "Service offering"),
    ("task", "work_notes", "Work notes"),
    ("incident", "caller_id", "Caller"),
    ("incident", "category", "Category"),
    ("incident", "subcategory", "Subcategory"),
    ("incident", "close_code", "Resolution code"),
    ("problem", "known_error", "Known error"),
]

lock = threading.Lock()
access_tokens = {}   # token -> user
refresh_tokens = {}  # token -> user


def query_dictionary(params):
    """Applies sysparm_query (name=a^ORname=b^ORDERBYfield) and sysparm_fields."""
    rows = [dict(name=t, element=e, column_label=l) for t, e, l in DICTIONARY]
    query = params.get("sysparm_query", [""])[0]
    alternatives, order = [], None
    for term in filter(None, query.split("^")):
        if term.startswith("ORDERBYDESC"):
            order = (term[11:], True)
        elif term.startswith("ORDERBY"):
            order = (term[7:], False)
        else:
            field, _, value = (term[2:] if term.startswith("OR") else term).partition("=")
            alternatives.append((field, value))
    if alternatives:
        rows = [r for r in rows if any(r.get(f) == v for f, v in alternatives)]
    if order:
        rows.sort(key=lambda r: r.get(order[0], ""), reverse=order[1])
    fields = params.get("sysparm_fields", [""])[0]
    if fields:
        names = fields.split(",")
        rows = [{n: r.get(n, "") for n in names} for r in rows]
    return rows


class Handler(BaseHTTPRequestHandler):
    state = "."

    def answer(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def user(self):
        """The caller's user name from Basic credentials or an issued Bearer token, else None."""
        auth = self.headers.get("Authorization", "")
        if auth.startswith("Bearer "):
            return access_tokens.get(auth[7:])
        if auth.startswith("Basic "):
            try:
                name, _, password = base64.b64decode(auth[6:]).decode().partition(":")
            except ValueError:
                return None
            account = USERS.get(name)
            return name if account and account["password"] == password else None
        return None

    def body(self):
        length = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(length).decode()

    def incidents_file(self):
        return os.path.join(self.state, "incidents.json")

    def read_incidents(self):
        if not os.path.exists(self.incidents_file()):
            return []
        with open(self.incidents_file()) as fh:
            return json.load(fh)

    def do_GET(self):
        url = urlparse(self.path)
        user = self.user()
        if url.path not in ("/api/now/table/sys_dictionary", "/api/now/v1/table/incident"):
            return self.answer(404, {"error": {"message": "No such table"}})
        if user is None:
            return self.answer(401, {"error": {"message": "User Not Authenticated"}})
        if url.path == "/api/now/table/sys_dictionary":
            return self.answer(200, {"result": query_dictionary(parse_qs(url.query))})
        with lock:
            return self.answer(200, {"result": self.read_incidents()})

    def do_POST(self):
        url = urlparse(self.path)
        if url.path == "/oauth_token.do":
            return self.token(parse_qs(self.body()))
        if url.path != "/api/now/v1/table/incident":
            return self.answer(404, {"error": {"message": "No such table"}})
        user = self.user()
        if user is None:
            return self.answer(401, {"error": {"message": "User Not Authenticated"}})
        if not USERS[user]["create"]:
            return self.answer(403, {"error": {"message": "Operation Failed", "detail": "ACL Exception Insert Failed"}})
        try:
            fields = json.loads(self.body())
        except ValueError:
            return self.answer(400, {"error": {"message": "Invalid JSON"}})
        with lock:
            incidents = self.read_incidents()
            record = {k: str(v) for k, v in fields.items()}
            record.update(number="INC%07d" % (10001 + len(incidents)), sys_id=secrets.token_hex(16), opened_by=user)
            incidents.append(record)
            with open(self.incidents_file(), "w") as fh:
                json.dump(incidents, fh, indent=2)
        return self.answer(201, {"result": record})

    def token(self, form):
        get = lambda k: form.get(k, [""])[0]
        if CLIENTS.get(get("client_id")) != get("client_secret") or not get("client_id"):
            return self.answer(401, {"error": "access_denied", "error_description": "access_denied"})
        grant = get("grant_type")
        with lock:
            if grant == "password":
                account = USERS.get(get("username"))
                if not account or account["password"] != get("password"):
                    return self.answer(401, {"error": "access_denied", "error_description": "access_denied"})
                user = get("username")
                refresh = secrets.token_urlsafe(24)
                refresh_tokens[refresh] = user
            elif grant == "refresh_token" and get("refresh_token") in refresh_tokens:
                refresh = get("refresh_token")
                user = refresh_tokens[refresh]
            else:
                return self.answer(401, {"error": "access_denied", "error_description": "access_denied"})
            access = secrets.token_urlsafe(24)
            access_tokens[access] = user
        return self.answer(200, {"access_token": access, "refresh_token": refresh, "scope": "useraccount",
                                 "token_type": "Bearer", "expires_in": 1799})

    def log_message(self, fmt, *args):
        pass


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8443)
    parser.add_argument("--cert", required=True)
    parser.add_argument("--key", required=True)
    parser.add_argument("--state", default=".")
    args = parser.parse_args()
    Handler.state = args.state
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(args.cert, args.key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
