#!/usr/bin/env python3
"""Stand-in for the radio (a device these machines lack), not part of the programs.

It links one end of a socat pseudo-terminal pair as /dev/ttyUSB<n> (the first free n, or --port),
so that SerialPort.GetPortNames lists it, and answers on the other end the frames that
ZENTANIX.Pol.CpsCore.CPS sends: 0xAA, command, length (2 bytes, low first), payload, checksum (low
byte of the sum of command, length and payload). It answers with the same command, or with NAK
(0x15) when it refuses.
  boot loader: 0x01 chip ID (4 bytes); 0x02 activation (chip ID + code: accepted only for its own
               ID and --code); the byte '1' steps into download mode: a YModem receive, written to
               --image
  radio:       0x10 passwords; 0x11 model "DMR860"; 0x12 / 0x13 read / write the network block it
               keeps in memory; 0x14 system reset
It prints a line per request. Mono needs stubs/ptyioctl.so preloaded to open the port.
Usage: python3 stubs/radio.py --id 1A2B3C4D --code ABC123 --image /tmp/received.bin
"""
import argparse, os, select, signal, subprocess, sys, time, tty

NAK, ACK, SOH, STX, EOT = 0x15, 0x06, 0x01, 0x02, 0x04
NETWORK_SIZE = 5 * 32 + 64 + 2 * 16 + 13  # CPSService's network block


def crc16(data):
    crc = 0
    for b in data:
        crc ^= b << 8
        for _ in range(8):
            crc = ((crc << 1) ^ 0x1021) if crc & 0x8000 else crc << 1
    return crc & 0xFFFF


class Radio:
    def __init__(self, fd, args):
        self.fd, self.args = fd, args
        self.network = bytes(NETWORK_SIZE)

    def read(self, count, timeout=5.0):
        data = b""
        while len(data) < count:
            if not select.select([self.fd], [], [], timeout)[0]:
                raise TimeoutError
            data += os.read(self.fd, count - len(data))
        return data

    def send(self, data):
        os.write(self.fd, bytes(data))

    def answer(self, command, payload=b""):
        body = bytes([command, len(payload) & 0xFF, len(payload) >> 8]) + payload
        self.send(b"\xAA" + body + bytes([sum(body) & 0xFF]))

    def frame(self):
        head = self.read(3)
        payload = self.read(head[1] | head[2] << 8)
        if self.read(1)[0] != sum(head + payload) & 0xFF:
            print("bad checksum, refused", flush=True)
            return self.answer(NAK)
        command = head[0]
        chip_id = bytes.fromhex(self.args.id)
        if command == 0x01:
            print("read chip ID", self.args.id, flush=True)
            self.answer(command, chip_id)
        elif command == 0x02:
            ok = payload[:4] == chip_id and payload[4:].decode() == self.args.code
            print("activate", payload[:4].hex().upper(), payload[4:].decode(), "accepted" if ok else "refused", flush=True)
            self.answer(command if ok else NAK)
        elif command == 0x10:
            print("read passwords", flush=True)
            self.answer(command, b"\0" * 12)
        elif command == 0x11:
            print("read model DMR860", flush=True)
            self.answer(command, b"DMR860")
        elif command == 0x12:
            print("read network", self.network[:32].rstrip(b"\0").decode(), flush=True)
            self.answer(command, self.network)
        elif command == 0x13 and len(payload) == NETWORK_SIZE:
            self.network = payload
            print("write network", payload[:32].rstrip(b"\0").decode(), flush=True)
            self.answer(command)
        elif command == 0x14:
            print("system reset", flush=True)
            self.answer(command)
        else:
            print("unknown command 0x%02X, refused" % command, flush=True)
            self.answer(NAK)

    def block(self, head):
        size = 128 if head == SOH else 1024
        rest = self.read(size + 4)
        data = rest[2:2 + size]
        if rest[0] != (~rest[1] & 0xFF) or crc16(data) != (rest[-2] << 8 | rest[-1]):
            self.send([NAK])
            return None, None
        return rest[0], data

    def ymodem(self):
        print("download mode", flush=True)
        self.send(b"C")
        head = self.read(1)[0]
        number, header = self.block(head)
        if number != 0:
            return
        name, size = header.split(b"\0")[:2]
        self.send([ACK, ord("C")])
        image, expected, eots = b"", 1, 0
        while True:
            head = self.read(1)[0]
            if head == EOT:
                eots += 1
                if eots == 1:
                    self.send([NAK])
                    continue
                self.send([ACK, ord("C")])
                self.block(self.read(1)[0])
                self.send([ACK])
                break
            number, data = self.block(head)
            if data is None:
                continue
            if number == expected & 0xFF:
                image += data
                expected += 1
            self.send([ACK])
        image = image[:int(size)]
        with open(self.args.image, "wb") as f:
            f.write(image)
        print("received %s, %d bytes, written to %s" % (name.decode(), len(image), self.args.image), flush=True)

    def serve(self):
        while True:
            byte = self.read(1, None)[0]
            try:
                if byte == 0xAA:
                    self.frame()
                elif byte == ord("1"):
                    self.ymodem()
            except TimeoutError:
                print("request timed out", flush=True)


def main():
    parser = argparse.ArgumentParser(description="Radio stand-in on a pseudo-terminal.")
    parser.add_argument("--id", default="1A2B3C4D", help="chip ID, 8 hex digits")
    parser.add_argument("--code", default="ABC123", help="the activation code it accepts")
    parser.add_argument("--image", default="/tmp/radio-image.bin", help="file for the received image")
    parser.add_argument("--port", help="the program's end, default the first free /dev/ttyUSB<n>")
    args = parser.parse_args()
    port = args.port or next("/dev/ttyUSB%d" % n for n in range(100) if not os.path.lexists("/dev/ttyUSB%d" % n))
    own = "/tmp/radio-%d" % os.getpid()
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    socat = subprocess.Popen(["socat", "pty,raw,echo=0,link=" + port, "pty,raw,echo=0,link=" + own])
    try:
        while not (os.path.exists(port) and os.path.exists(own)):
            time.sleep(0.05)
        fd = os.open(own, os.O_RDWR | os.O_NOCTTY)
        tty.setraw(fd)
        print("radio on", port, "chip ID", args.id, flush=True)
        Radio(fd, args).serve()
    except KeyboardInterrupt:
        pass
    finally:
        socat.terminate()


if __name__ == "__main__":
    main()
