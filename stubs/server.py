#!/usr/bin/env python3
"""Stand-in for the quote service and the program's web pages, reached as an HTTP proxy.

Run: python3 stubs/server.py PORT, then point http_proxy at http://127.0.0.1:PORT/.
- ichart.finance.yahoo.com/table.csv?s=SYM&a=&b=&c=&d=&e=&f=: the rows of SYM.csv from the
  sample data dated a/b/c to d/e/f inclusive (months zero-based), newest first.
- quote.yahoo.com/d/quotes.csv?s=SYM: "SYM",<latest close>, or N/A as the price.
- any other host: the file stubs/www/<host><path> (index.html for a path ending in /).
"""
import datetime
import os
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlsplit

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.join(HERE, "..", "src", "BelbeVo", "DataStocks")


def read_prices(symbol):
    """The header and the rows of the symbol's CSV, or None for an unknown symbol."""
    path = os.path.join(DATA, os.path.basename(symbol) + ".csv")
    if not symbol or not os.path.isfile(path):
        return None
    with open(path) as f:
        lines = [line.strip() for line in f if line.strip()]
    return lines[0], lines[1:]


def day(query, year, month, mday):
    return datetime.date(int(query[year]), int(query[month]) + 1, int(query[mday])).isoformat()


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(url.query).items()}
        prices = read_prices(query.get("s", ""))
        if url.netloc == "ichart.finance.yahoo.com" and url.path == "/table.csv":
            if prices is None:
                return self.answer(404, "")
            first, last = day(query, "c", "a", "b"), day(query, "f", "d", "e")
            rows = [row for row in prices[1] if first <= row[:10] <= last]
            return self.answer(200, "\n".join([prices[0]] + rows[::-1]) + "\n")
        if url.netloc == "quote.yahoo.com" and url.path == "/d/quotes.csv":
            if prices is None:
                return self.answer(200, '"%s",N/A\n' % query.get("s", ""))
            close = prices[1][-1].split(",")[prices[0].split(",").index("Close")]
            return self.answer(200, '"%s",%s\n' % (query["s"], close))
        path = os.path.join(HERE, "www", url.netloc + url.path)
        if url.path.endswith("/"):
            path = os.path.join(path, "index.html")
        if not os.path.isfile(path):
            return self.answer(404, "")
        with open(path) as f:
            self.answer(200, f.read(), "text/html")

    def answer(self, status, body, content_type="text/plain"):
        data = body.encode()
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
