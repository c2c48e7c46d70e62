"""Stand-in for the host's SQL Server, for running DotNetPluginCommon's queries off Windows.

A small TDS server on 127.0.0.1 that SqlClient logs in to without encryption: PRELOGIN is answered
with encryption not supported, LOGIN7 with LOGINACK and DONE. Each SQL batch is handed to SQLite and
answered with the rows of its first result set, every column sent as NVARCHAR (NULL as NULL), and
DONE, or with an ERROR token where SQLite refuses the statement.

Usage: python3 tds_server.py PORT SEED.sql
"""
import socketserver
import sqlite3
import struct
import sys
import threading

PRELOGIN, LOGIN7, SQL_BATCH, ATTENTION, REPLY = 0x12, 0x10, 0x01, 0x06, 0x04
DONE_ERROR, DONE_COUNT, DONE_ATTN = 0x02, 0x10, 0x20
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
PACKET_SIZE = 4096

database = sqlite3.connect(':memory:', isolation_level=None, check_same_thread=False)
lock = threading.Lock()


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def done(status=0, count=0):
    return struct.pack('<BHHQ', 0xFD, status, 0xC1 if status & DONE_COUNT else 0, count)


def error(message):
    body = struct.pack('<iBB', 50000, 1, 16) + us_varchar(message) + b_varchar('sqlite') + b_varchar('')
    body += struct.pack('<i', 1)
    return struct.pack('<BH', 0xAA, len(body)) + body + done(DONE_ERROR)


def prelogin_reply():
    options = [(0x00, bytes([15, 0, 0, 0, 0, 0])), (0x01, b'\x02'), (0x02, b'\x00'), (0x04, b'\x00')]
    offset = 5 * len(options) + 1
    head, data = b'', b''
    for token, value in options:
        head += struct.pack('>BHH', token, offset + len(data), len(value))
        data += value
    return head + b'\xff' + data


def login_reply(login):
    # LOGINACK carries the TDS version that the client asked for, in network byte order.
    body = b'\x01' + login[4:8][::-1] + b_varchar('sqlite') + bytes([15, 0, 0, 0])
    return struct.pack('<BH', 0xAD, len(body)) + body + done()


def batch_reply(payload):
    headers = struct.unpack('<I', payload[:4])[0]
    query = payload[headers:].decode('utf-16-le')
    try:
        with lock:
            cursor = database.execute(query)
            rows = cursor.fetchall() if cursor.description else None
    except sqlite3.Error as e:
        return error(str(e))
    if rows is None:
        return done(DONE_COUNT, max(cursor.rowcount, 0))
    reply = struct.pack('<BH', 0x81, len(cursor.description))
    for column in cursor.description:
        reply += struct.pack('<IHBH', 0, 0x01, 0xE7, 8000) + COLLATION + b_varchar(column[0])
    for row in rows:
        reply += b'\xd1'
        for value in row:
            if value is None:
                reply += b'\xff\xff'
            else:
                data = str(value).encode('utf-16-le')
                reply += struct.pack('<H', len(data)) + data
    return reply + done(DONE_COUNT, len(rows))


class Session(socketserver.BaseRequestHandler):
    def read_message(self):
        kind, payload = None, b''
        while True:
            header = self.read(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack('>BBH', header[:4])
            payload += self.read(length - 8) or b''
            if status & 0x01:
                return kind, payload

    def read(self, count):
        data = b''
        while len(data) < count:
            chunk = self.request.recv(count - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, data):
        chunks = [data[i:i + PACKET_SIZE - 8] for i in range(0, len(data), PACKET_SIZE - 8)] or [b'']
        for number, chunk in enumerate(chunks, 1):
            last = number == len(chunks)
            self.request.sendall(struct.pack('>BBHHBB', REPLY, last, len(chunk) + 8, 0, number % 256, 0) + chunk)

    def handle(self):
        while True:
            kind, payload = self.read_message()
            if kind is None:
                return
            if kind == PRELOGIN:
                self.send(prelogin_reply())
            elif kind == LOGIN7:
                self.send(login_reply(payload))
            elif kind == SQL_BATCH:
                self.send(batch_reply(payload))
            elif kind == ATTENTION:
                self.send(done(DONE_ATTN))
            else:
                self.send(error('Only SQL batches are served here.'))


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == '__main__':
    with open(sys.argv[2], encoding='utf-8') as seed:
        database.executescript(seed.read())
    with Server(('127.0.0.1', int(sys.argv[1])), Session) as server:
        print('listening on 127.0.0.1:%s' % sys.argv[1], flush=True)
        server.serve_forever()
