#!/usr/bin/env python3
"""Stand-in for the getuploader-style uploader sites that MainForm searches, for this machine.

Serves the uploaders listed in uploads.tsv (beside this file) on 127.0.0.1:PORT, each under
its own first path segment: http://127.0.0.1:PORT/NAME/.
A POST with q=age_confirmation to /NAME/index/N/date/desc answers page N of NAME's uploads,
newest first, 20 a page; without that field it answers the age confirmation page.

Usage: python3 stubs/uploader.py PORT
"""
import csv
import html
import os
import re
import sys
from collections import defaultdict
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

PAGE_SIZE = 20


def load_uploads(path):
    uploads = defaultdict(list)
    with open(path, encoding="utf-8", newline="") as f:
        for row in csv.reader(f, delimiter="\t"):
            if not row or row[0].startswith("#"):
                continue
            name, file, comment, original, size, date, downloads = row
            uploads[name].append({"file": file, "comment": comment, "original": original, "size": size,
                                  "date": datetime.strptime(date, "%Y-%m-%d %H:%M"), "downloads": int(downloads)})
    for rows in uploads.values():
        rows.sort(key=lambda upload: upload["date"], reverse=True)
    return uploads


UPLOADS = load_uploads(os.path.join(os.path.dirname(os.path.abspath(__file__)), "uploads.tsv"))


def row_html(base, upload):
    e = html.escape
    return ("<tr>"
            f"<td><a href=\"{base}download/{e(upload['file'])}\">{e(upload['file'])}</a></td>"
            f"<td>{e(upload['comment'])}</td>"
            f"<td>{e(upload['original'])}</td>"
            f"<td>{e(upload['size'])}</td>"
            f"<td>{upload['date']:%y/%m/%d %H:%M}</td>"
            f"<td>{upload['downloads']}</td>"
            f"<td><a class=\"btn btn-default btn-xs\" href=\"{base}edit/{e(upload['file'])}\">編集</a></td>"
            "</tr>")


def page_html(base, uploads, page):
    rows = uploads[(page - 1) * PAGE_SIZE:page * PAGE_SIZE]
    last = max(1, -(-len(uploads) // PAGE_SIZE))
    next_url = f"{base}index/{page + 1 if page < last else page}/date/desc"
    return ("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>アップローダー</title></head>\n<body>\n"
            "<table cellspacing=\"0\" class=\"table table-small-font table-hover\">\n"
            "<thead><tr><th>ファイル</th><th>コメント</th><th>オリジナル</th><th>容量</th><th>日時</th><th>DL</th><th></th></tr></thead>\n"
            "<tbody>\n" + "".join(row_html(base, upload) + "\n" for upload in rows) + "</tbody>\n</table>\n"
            f"<ul class=\"pager\">\n<li class=\"next\"><a href=\"{next_url}\" title=\"次へ\">次へ</a></li>\n</ul>\n"
            "</body>\n</html>\n")


AGE_CONFIRMATION = ("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>年齢確認</title></head>\n<body>\n"
                    "<form method=\"post\"><p>18歳以上ですか？</p>"
                    "<button type=\"submit\" name=\"q\" value=\"age_confirmation\">はい</button></form>\n"
                    "</body>\n</html>\n")


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body):
        data = body.encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self, form=None):
        match = re.fullmatch(r"/([^/]+)/(?:index/(\d+)/date/desc)?", self.path)
        if not match or match.group(1) not in UPLOADS:
            self.answer(404, "<html><body>404 Not Found</body></html>\n")
        elif not match.group(2) or (form or {}).get("q") != ["age_confirmation"]:
            self.answer(200, AGE_CONFIRMATION)
        else:
            base = f"http://{self.headers['Host']}/{match.group(1)}/"
            self.answer(200, page_html(base, UPLOADS[match.group(1)], int(match.group(2))))

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        self.do_GET(parse_qs(self.rfile.read(length).decode("utf-8")))


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
