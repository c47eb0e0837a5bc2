# Replacement for the game's asset server (CDN), which can't be had here. Serves on 127.0.0.1 what
# AppLoader asks for: <namespace>/<platform>/appVersion.txt and <namespace>/script.ljh, the script
# package packed from Assets/LuaScript in the format src/ScriptManager.cs reads.
# Usage: python3 stubs/AssetServer/asset_server.py PORT VERSION   (serve)
#        python3 stubs/AssetServer/asset_server.py --bundle        (write Assets/Resources/script.bytes)
import os, struct, sys, zlib
from http.server import BaseHTTPRequestHandler, HTTPServer

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), '..', '..', 'Assets')


def pack():
    # Records of [int32 name byte length][UTF-16 name][int32 script length][script], zlib-deflated.
    src, out = os.path.join(ROOT, 'LuaScript'), b''
    for folder, _, files in sorted(os.walk(src)):
        for f in sorted(files):
            if f.endswith('.lua'):
                path = os.path.join(folder, f)
                name = os.path.relpath(path, src)[:-4].replace(os.sep, '/').encode('utf-16-le')
                script = open(path, 'rb').read()
                out += struct.pack('<i', len(name)) + name + struct.pack('<i', len(script)) + script
    return zlib.compress(out)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        path = self.path.split('?')[0]
        if path.endswith('/appVersion.txt'):
            body = sys.argv[2].encode()
        elif path.endswith('/script.ljh'):
            body = pack()
        else:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    if sys.argv[1] == '--bundle':
        os.makedirs(os.path.join(ROOT, 'Resources'), exist_ok=True)
        open(os.path.join(ROOT, 'Resources', 'script.bytes'), 'wb').write(pack())
    else:
        HTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
