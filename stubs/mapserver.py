#!/usr/bin/env python3
"""Stand-in for the MapQuest static map server (open.mapquestapi.com), for running ZENVAREL's Mapping
visualizer without the outside service.

Answers GET /staticmap/v4/getmap?key=K&size=W,H&pois=colour-N,lat,lon|colour-N,lat,lon|...
with a W x H PNG (plain sea-blue equirectangular world, one filled square per marker in its colour).
An empty or missing key is refused (403); other paths get 404.

    python3 stubs/mapserver.py [port]        (default 8089, listens on 127.0.0.1)

Point the program at it with the MapServerAddress setting in ZENVAREL.exe.config:
    <add key="MapServerAddress" value="http://127.0.0.1:8089/" />
"""
import struct
import sys
import zlib
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

COLOURS = {"purple": (128, 0, 128), "yellow": (255, 255, 0), "orange": (255, 165, 0), "green": (0, 128, 0),
           "blue": (0, 0, 255), "red": (255, 0, 0)}
SEA = (170, 211, 223)


def png(width, height, pixels):
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    rows = b"".join(b"\0" + bytes(pixels[y * width * 3:(y + 1) * width * 3]) for y in range(height))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 2, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(rows)) + chunk(b"IEND", b""))


def render(width, height, pois):
    pixels = bytearray(bytes(SEA) * (width * height))

    def fill(x0, y0, x1, y1, colour):
        for y in range(max(y0, 0), min(y1, height)):
            for x in range(max(x0, 0), min(x1, width)):
                pixels[(y * width + x) * 3:(y * width + x) * 3 + 3] = bytes(colour)

    for poi in pois.split("|"):
        parts = poi.split(",")
        if len(parts) != 3:
            continue
        try:
            lat, lon = float(parts[1]), float(parts[2])
        except ValueError:
            continue
        x, y = int((lon + 180) / 360 * width), int((90 - lat) / 180 * height)
        fill(x - 3, y - 3, x + 4, y + 4, COLOURS.get(parts[0].split("-")[0].lower(), COLOURS["red"]))
    return png(width, height, pixels)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query, keep_blank_values=True)
        if url.path != "/staticmap/v4/getmap":
            return self.send_error(404)
        if not query.get("key", [""])[0]:
            return self.send_error(403, "A key is required")
        try:
            width, height = (int(n) for n in query.get("size", ["400,300"])[0].split(","))
        except ValueError:
            return self.send_error(400, "Bad size")
        body = render(width, height, query.get("pois", [""])[0])
        self.send_response(200)
        self.send_header("Content-Type", "image/png")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8089), Handler).serve_forever()
