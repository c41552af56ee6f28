#!/usr/bin/env python3
"""Stand-in for the Emerson ROC800 controller, a device that is not rebuilt here.

It answers the ROC protocol requests (opcode 101) that the ROC800 Error Log Tool sends: read and
clear the fatal and nonfatal error logs, get and set the error level, and look up a process id
among this machine's running processes. The two logs are the contents of two text files; clearing
empties the log held here, and the error level starts at 0. It listens on 127.0.0.1 (one thread a
connection) and keeps a serial line for it: a pty made by socat, linked at TTY and joined to the port.

Usage: roc800.py FATAL_LOG NONFATAL_LOG [PORT [TTY]]     (PORT 4000, TTY /dev/ttyS9)
"""
import os, socketserver, struct, subprocess, sys, threading

READ_NONFATAL, READ_FATAL, CLEAR_NONFATAL, CLEAR_FATAL = 0x101D2, 0x101D4, 0x101D6, 0x101D8
GET_LEVEL, SET_LEVEL = 0x101E4, 0x101E6
LOG_OF = {READ_NONFATAL: 'nonfatal', READ_FATAL: 'fatal', CLEAR_NONFATAL: 'nonfatal', CLEAR_FATAL: 'fatal'}
CHUNK = 200  # log bytes in one reply: 19 + 200 + 2 stays within the program's 256-byte buffer
logs, level, lock = {}, 0, threading.Lock()


def crc16(data):
    crc = 0
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def reply(req, opcode, data):
    msg = bytes([req[2], req[3], req[0], req[1], opcode, len(data)]) + data
    crc = crc16(msg)
    return msg + bytes([crc & 0xFF, crc >> 8])


def memory(req, offsets):
    global level
    start, code = struct.unpack_from('<I', req, 7)[0], struct.unpack_from('<I', req, 13)[0]
    data, done, value = b'', 0, 0
    if code in (READ_FATAL, READ_NONFATAL):
        log = logs[LOG_OF[code]]
        pos = offsets.get(code, 0) if req[21] else 0
        data = log[pos:pos + CHUNK]
        offsets[code] = pos + len(data)
        done, value = int(offsets[code] >= len(log)), len(log)
    elif code in (CLEAR_FATAL, CLEAR_NONFATAL):
        logs[LOG_OF[code]] = b''
    elif code == SET_LEVEL:
        level = struct.unpack_from('>I', req, 17)[0]
        value = level
    elif code == GET_LEVEL:
        value = level
    else:
        return None
    return bytes([0]) + struct.pack('>II', start, value) + bytes([done, 0]) + struct.pack('>H', len(data)) + data


def process(req, offsets):
    name = req[7:req.index(0, 7)].decode('latin-1')
    for pid in sorted((int(p) for p in os.listdir('/proc') if p.isdigit())):
        try:
            with open('/proc/%d/comm' % pid) as f:
                if f.read().strip() == name[:15]:
                    return bytes([0, 0]) + struct.pack('<I', pid)
        except OSError:
            pass
    return bytes([0, 1, 0, 0, 0, 0])


def answer(req, offsets):
    data = None
    if crc16(req[:-2]) == req[-2] | req[-1] << 8 and req[4] == 101:
        try:
            with lock:
                data = {1: process, 2: memory}[req[6]](req, offsets)
        except (KeyError, IndexError, ValueError, struct.error):  # unknown or short command
            pass
    if data is None:  # error: code, the opcode asked for, and the request's length
        return reply(req, 0xFF, bytes([1, req[4]]) + struct.pack('>I', len(req)))
    return reply(req, 101, data)


class Connection(socketserver.BaseRequestHandler):
    def receive(self, n):
        got = b''
        while len(got) < n:
            part = self.request.recv(n - len(got))
            if not part:
                raise EOFError
            got += part
        return got

    def handle(self):
        offsets = {}
        try:
            while True:
                head = self.receive(6)
                req = head + self.receive(head[5] + 2)
                self.request.sendall(answer(req, offsets))
        except (EOFError, OSError):
            pass


def main(fatal, nonfatal, port='4000', tty='/dev/ttyS9'):
    for name, path in (('fatal', fatal), ('nonfatal', nonfatal)):
        with open(path, 'rb') as f:
            logs[name] = f.read()
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    server = socketserver.ThreadingTCPServer(('127.0.0.1', int(port)), Connection)
    server.daemon_threads = True
    # socat ends by itself when this process and its sockets are gone
    subprocess.Popen(['socat', 'pty,raw,echo=0,link=' + tty, 'tcp:127.0.0.1:' + port])
    server.serve_forever()


if __name__ == '__main__':
    main(*sys.argv[1:])
