#!/usr/bin/python3
"""Stand-in for the provisioning server that TsunagaruNET.Tsunagaru (TsunagaruNET) talks to.

A small HTTPS server on a loopback address that answers the paths the client uses under /mobi/ and
keeps its state from the requests:
- sign-in: w/start opens a session (cookie PHPSESSID) with a captcha of four lowercase letters (the
  form the program's captcha pages accept), whose PNG is at cap_url; w/login accepts that text for
  the session and marks it logged in.
- licence and purchase (w/precheck, w/save/create, w/save/update, w/save/reregist): checks the
  fields' format, then always refuses with FAULT_FORBIDDEN_LICENCE (1007); it issues no
  registration key and never reports a paying licence.
- w/selectnumber: three free 7-digit numbers from a pool, none of the used_number[i] sent.
- w/save/release, register, download: look the registration key up among the keys issued (none,
  as above); unknown -> error 500, HTTP 404 for register/download.
- w/vcheck: the latest version given by --latest-version.
A certificate and key for --name are made with openssl when --cert/--key do not exist.
Python standard library only.
"""
import argparse
import http.cookies
import http.server
import ipaddress
import json
import os
import random
import re
import secrets
import ssl
import string
import struct
import subprocess
import sys
import threading
import urllib.parse
import zlib

BIN = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', 'bin', 'provisioning')

# Error ids are values of TsunagaruNET.ErrCode (TsunagaruNET/src/Type.cs).
MESSAGES = {
    100: 'invalid activation key', 101: 'no activation key', 200: 'invalid registration id',
    400: 'invalid mac address', 401: 'no mac address', 500: 'invalid registration key',
    501: 'no registration key', 700: 'invalid terminal number', 701: 'no terminal number',
    1007: 'licence not usable', 1010: 'invalid captcha', 1011: 'no session',
    1021: 'no terminal number left',
}

# 5x7 letters for the captcha image (drawn as capitals), rows top to bottom.
FONT = dict(zip(string.ascii_lowercase, (
    '01110100011000111111100011000110001', '11110100011000111110100011000111110',
    '01110100011000010000100001000101110', '11110100011000110001100011000111110',
    '11111100001000011110100001000011111', '11111100001000011110100001000010000',
    '01110100011000010111100011000101111', '10001100011000111111100011000110001',
    '01110001000010000100001000010001110', '00111000100001000010000101001001100',
    '10001100101010011000101001001010001', '10000100001000010000100001000011111',
    '10001110111010110101100011000110001', '10001100011100110101100111000110001',
    '01110100011000110001100011000101110', '11110100011000111110100001000010000',
    '01110100011000110001101011001001101', '11110100011000111110101001001010001',
    '01111100001000001110000010000111110', '11111001000010000100001000010000100',
    '10001100011000110001100011000101110', '10001100011000110001100010101000100',
    '10001100011000110101101011010101010', '10001100010101000100010101000110001',
    '10001100010101000100001000010000100', '11111000010001000100010001000011111',
)))

NUMBER_POOL = [str(n) for n in range(5100001, 5100031)]


def captcha_png(text, scale=6):
    """Grayscale PNG of the letters, black on white."""
    width, height = (len(text) * 6 + 1) * scale, 9 * scale
    rows = []
    for y in range(height):
        row = bytearray(b'\xff' * width)
        fy = y // scale - 1
        if 0 <= fy < 7:
            for i, ch in enumerate(text):
                for bx, bit in enumerate(FONT[ch][fy * 5:fy * 5 + 5]):
                    if bit == '1':
                        x = (i * 6 + 1 + bx) * scale
                        row[x:x + scale] = b'\x00' * scale
        rows.append(b'\x00' + bytes(row))

    def chunk(kind, data):
        return struct.pack('>I', len(data)) + kind + data + struct.pack('>I', zlib.crc32(kind + data))
    return (b'\x89PNG\r\n\x1a\n' + chunk(b'IHDR', struct.pack('>IIBBBBB', width, height, 8, 0, 0, 0, 0))
            + chunk(b'IDAT', zlib.compress(b''.join(rows))) + chunk(b'IEND', b''))


def licence_error(form, with_terminal):
    """Format checks of a licence call; a well-formed one is refused with 1007."""
    key = form.get('activation_key', '')
    if key == '':
        return 101
    if not re.fullmatch('[0-9A-Fa-f]{16}', key):
        return 100
    if not re.fullmatch('[0-9A-Fa-f]{8}', form.get('registration_id', '')):
        return 200
    if with_terminal or 'mac_address' in form:
        mac = form.get('mac_address', '')
        if mac == '':
            return 401
        if not re.fullmatch('[0-9A-Fa-f]{12}', mac):
            return 400
    if with_terminal:
        number = form.get('terminal_number', '')
        if number == '':
            return 701
        if not re.fullmatch('[0-9]{7}', number):
            return 700
    return 1007


class State:
    def __init__(self, captcha, latest_version):
        self.lock = threading.Lock()
        self.sessions = {}  # PHPSESSID -> {'captcha': digits, 'login': bool}
        self.keys = {}      # registration key -> terminal; filled only by a licence call that succeeds
        self.captcha = captcha
        self.latest_version = latest_version


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'
    state = None

    def send(self, status, body, content_type='application/json', cookie=None, reason=None):
        if isinstance(body, dict):
            body = json.dumps(body)
        if isinstance(body, str):
            body = body.encode('utf-8')
        self.send_response(status, reason)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        if cookie:
            self.send_header('Set-Cookie', 'PHPSESSID=%s; path=/; secure' % cookie)
        self.end_headers()
        self.wfile.write(body)

    def fail(self, error_id):
        self.send(200, {'result': False, 'error': [{'id': error_id, 'msg': MESSAGES[error_id]}]})

    def session_id(self):
        cookie = http.cookies.SimpleCookie(self.headers.get('Cookie', ''))
        return cookie['PHPSESSID'].value if 'PHPSESSID' in cookie else None

    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        st = self.state
        if path == '/mobi/w/vcheck':
            return self.send(200, {'result': True, 'latest_version': st.latest_version})
        if path == '/mobi/w/captcha':
            with st.lock:
                session = st.sessions.get(self.session_id())
            if session is not None:
                return self.send(200, captcha_png(session['captcha']), 'image/png')
        self.send(404, b'', 'text/plain')

    def do_POST(self):
        path = urllib.parse.urlsplit(self.path).path
        length = int(self.headers.get('Content-Length') or 0)
        form = {k: v[0] for k, v in urllib.parse.parse_qs(
            self.rfile.read(length).decode('utf-8'), keep_blank_values=True).items()}
        st = self.state
        with st.lock:
            sid = self.session_id()
            session = st.sessions.get(sid)
            if path == '/mobi/w/start':
                st.sessions.pop(sid, None)
                sid = secrets.token_hex(16)
                st.sessions[sid] = {'captcha': st.captcha or ''.join(random.choice(string.ascii_lowercase) for _ in range(4)),
                                    'login': False}
                url = 'https://%s/mobi/w/captcha' % self.headers.get('Host')
                return self.send(200, {'cap_url': url}, cookie=sid)
            if path == '/mobi/w/login':
                if session is None:
                    return self.fail(1011)
                if form.get('captcha', '').strip() != session['captcha']:
                    return self.fail(1010)
                session['login'] = True
                return self.send(200, {'result': True})
            if path in ('/mobi/register', '/mobi/download'):
                # The client reads this reason text as "no such registration".
                return self.send(404, b'', 'text/plain', reason='Request page Not found')
            if not path.startswith('/mobi/w/'):
                return self.send(404, b'', 'text/plain')
            if session is None or not session['login']:
                return self.fail(1011)
            if path == '/mobi/w/precheck':
                return self.fail(licence_error(form, False))
            if path in ('/mobi/w/save/create', '/mobi/w/save/update', '/mobi/w/save/reregist'):
                return self.fail(licence_error(form, True))
            if path == '/mobi/w/selectnumber':
                used = {v for k, v in form.items() if k.startswith('used_number[')}
                free = [n for n in NUMBER_POOL if n not in used and n not in st.keys.values()]
                if len(free) < 3:
                    return self.fail(1021)
                return self.send(200, {'result': True, 'number_list': random.sample(free, 3)})
            if path == '/mobi/w/save/release':
                key = form.get('registration_key', '')
                if key == '':
                    return self.fail(501)
                if key not in st.keys:
                    return self.fail(500)
                del st.keys[key]
                return self.send(200, {'result': True})
        self.send(404, b'', 'text/plain')


def main():
    parser = argparse.ArgumentParser(description='Provisioning server stand-in (HTTPS, loopback only).')
    parser.add_argument('--host', default='127.0.0.1', help='loopback address to bind')
    parser.add_argument('--port', type=int, default=443, help='port; 0 picks a free one')
    parser.add_argument('--cert', default=os.path.join(BIN, 'server.crt'))
    parser.add_argument('--key', default=os.path.join(BIN, 'server.key'))
    parser.add_argument('--name', default='localhost', help='host name of a certificate made here')
    parser.add_argument('--latest-version', default='3.1.7', help='answer of w/vcheck')
    parser.add_argument('--captcha', help='fixed captcha, four lowercase letters (default: random per session)')
    args = parser.parse_args()
    if not ipaddress.ip_address(args.host).is_loopback:
        parser.error('--host must be a loopback address')
    if args.captcha is not None and not re.fullmatch('[a-z]{4}', args.captcha):
        parser.error('--captcha takes four lowercase letters')
    if not (os.path.exists(args.cert) and os.path.exists(args.key)):
        for path in (args.cert, args.key):
            os.makedirs(os.path.dirname(os.path.abspath(path)), exist_ok=True)
        # Each certificate gets a subject of its own: Mono's BTLS store files roots by subject hash,
        # and cert-sync replacing an older one of the same subject would delete the new file.
        subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-days', '3650',
                        '-subj', '/CN=%s/OU=%s' % (args.name, secrets.token_hex(8)), '-addext', 'subjectAltName=DNS:' + args.name,
                        '-keyout', args.key, '-out', args.cert],
                       check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)

    Handler.state = State(args.captcha, args.latest_version)
    server = http.server.ThreadingHTTPServer((args.host, args.port), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(args.cert, args.key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print('listening on https://%s:%d' % server.server_address[:2], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    sys.exit(0)


if __name__ == '__main__':
    main()
