#!/usr/bin/env python3
"""Stand-in (stubs/) for a serial relay board, so that the program can run without the device.

Usage: relayboard.py DIR
Opens one pseudo-terminal for each board family (R2x, R8xPro, ProXR), links it at DIR/<family>,
keeps the relay bits of each bank and answers the families' commands:
  R2x     254,1 / 254,3 on and 254,0 / 254,2 off for relay 0 / the other, no answer;
          254,7 answers the bits (bit 0 relay 0, bit 1 the other)
  R8xPro  254,relay+8 on and 254,relay off, each answered by one byte; 254,24 answers the bits
  ProXR   254,108+relay,bank on and 254,100+relay,bank off, each answered by one byte;
          254,124,bank answers that bank's bits
After each command the board writes its state to DIR/<family>.state, one "bank bits" line a bank
(bank 0 for R2x and R8xPro). It runs until it is killed.
"""
import os
import pty
import select
import sys
import tty

ACK = 85


class Board:
    def __init__(self, family, state_path):
        self.family = family
        self.state_path = state_path
        self.banks = {}
        self.buffer = bytearray()
        self.save()

    def save(self):
        with open(self.state_path, "w") as f:
            for bank in sorted(self.banks):
                f.write("%d %d\n" % (bank, self.banks[bank]))

    def switch(self, bank, bit, on):
        bits = self.banks.get(bank, 0)
        self.banks[bank] = (bits | bit) if on else (bits & ~bit)

    def feed(self, data):
        """Takes the bytes read from the line and returns the answer bytes."""
        self.buffer += data
        answer = bytearray()
        while self.buffer:
            if self.buffer[0] != 254:
                del self.buffer[0]
                continue
            length = 3 if self.family == "ProXR" else 2
            if len(self.buffer) < length:
                break
            command = bytes(self.buffer[:length])
            del self.buffer[:length]
            answer += self.run(command)
        self.save()
        return bytes(answer)

    def run(self, command):
        code = command[1]
        if self.family == "R2x":
            if code in (0, 1, 2, 3):
                self.switch(0, 1 if code < 2 else 2, code % 2 == 1)
                return b""
            if code == 7:
                return bytes([self.banks.get(0, 0)])
        elif self.family == "R8xPro":
            if code < 16:
                self.switch(0, 1 << (code % 8), code >= 8)
                return bytes([ACK])
            if code == 24:
                return bytes([self.banks.get(0, 0)])
        else:
            bank = command[2]
            if 100 <= code < 116:
                self.switch(bank, 1 << ((code - 100) % 8), code >= 108)
                return bytes([ACK])
            if code == 124:
                return bytes([self.banks.get(bank, 0)])
        return b""


def main():
    folder = sys.argv[1]
    os.makedirs(folder, exist_ok=True)
    boards = {}
    slaves = []
    for family in ("R2x", "R8xPro", "ProXR"):
        master, slave = pty.openpty()
        tty.setraw(slave)
        # The slave end stays open here, so the line survives each close by the program.
        slaves.append(slave)
        link = os.path.join(folder, family)
        if os.path.lexists(link):
            os.remove(link)
        os.symlink(os.ttyname(slave), link)
        boards[master] = Board(family, link + ".state")
    while True:
        ready, _, _ = select.select(list(boards), [], [])
        for master in ready:
            answer = boards[master].feed(os.read(master, 256))
            if answer:
                os.write(master, answer)


if __name__ == "__main__":
    main()
