#!/usr/bin/env python3
"""Stand-in for the app's web services (the update server of AppUpdate, the factory colour-report service of
FactoryReportHelper): serves the files of one folder over HTTP on 127.0.0.1, 404 for any other path.
usage: fileserver.py <port> <folder> [nolength]   (nolength: no Content-Length, the body ends with the connection)"""
import functools, http.server, sys


class FileHandler(http.server.SimpleHTTPRequestHandler):
    def list_directory(self, path):
        self.send_error(404)

    def send_header(self, keyword, value):
        if keyword != "Content-Length" or sys.argv[3:] != ["nolength"]:
            super().send_header(keyword, value)


handler = functools.partial(FileHandler, directory=sys.argv[2])
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), handler).serve_forever()
