#!/usr/bin/env python3
"""Stand-in for SQL Server: just enough TDS 7.4 on 127.0.0.1:1433 for SqlClient. Each batch runs in an
in-memory sqlite3 database loaded from the SQL script given; every value goes out as NVARCHAR."""
import socketserver, sqlite3, struct, sys, threading

db = sqlite3.connect(':memory:', check_same_thread=False)
db.executescript(open(sys.argv[1]).read())
lock = threading.Lock()


def text(s):
    return bytes([len(s)]) + s.encode('utf-16-le')


def nvarchar(v):
    if v is None:
        return b'\xff\xff'
    v = str(v).encode('utf-16-le')
    return struct.pack('<H', len(v)) + v


def done(count):
    return b'\xfd' + struct.pack('<HHQ', 0x10, 0xc1, count)


class Tds(socketserver.BaseRequestHandler):
    def read(self, n):
        b = b''
        while len(b) < n:
            c = self.request.recv(n - len(b))
            if not c:
                raise EOFError
            b += c
        return b

    def message(self):
        data = b''
        while True:
            kind, status, size = struct.unpack('>BBH', self.read(4))
            data += self.read(size - 4)[4:]
            if status & 1:
                return kind, data

    def send(self, data):
        for i in range(0, len(data), 4088):
            chunk = data[i:i + 4088]
            self.request.sendall(struct.pack('>BBHHBB', 4, i + 4088 >= len(data), len(chunk) + 8, 0, 1, 0) + chunk)

    def handle(self):
        try:
            while True:
                kind, data = self.message()
                if kind == 0x12:
                    self.send(b'\0\0\x0b\0\x06\x01\0\x11\0\x01\xff\x0c\0\0\0\0\0\x02')
                elif kind == 0x10:
                    ack = b'\x01\x74\0\0\x04' + text('stand-in') + b'\x0c\0\0\0'
                    self.send(b'\xad' + struct.pack('<H', len(ack)) + ack + done(0))
                elif kind == 0x01:
                    with lock:
                        cursor = db.execute(data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le'))
                        rows = cursor.fetchall()
                    columns = cursor.description or ()
                    reply = b'\x81' + struct.pack('<H', len(columns)) + b''.join(
                        struct.pack('<IHBH', 0, 1, 0xe7, 8000) + b'\x09\x04\xd0\x00\x34' + text(c[0]) for c in columns)
                    reply += b''.join(b'\xd1' + b''.join(map(nvarchar, row)) for row in rows)
                    self.send((reply if columns else b'') + done(len(rows)))
        except EOFError:
            pass


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', 1433), Tds).serve_forever()
