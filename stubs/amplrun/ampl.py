#!/usr/bin/env python3
# AMPL program stand-in: NOT AMPL. Copied into the output folder as ampl.exe. Reads one command
# per line and answers it, printing its prompt line at start and after each reply. It solves
# nothing.
import re
import sys

PROMPT = "ampl:"
solver = "minos"


def answer(cmd):
    global solver
    # A file name is quoted, or ends at the first blank, as AMPL reads it.
    m = re.match(r"^(model|data)\s+(\"[^\"]*\"|'[^']*'|[^\s;\"']+)\s*;$", cmd)
    if m:
        name = m.group(2).strip("\"'")
        try:
            with open(name) as f:
                return "%s: %d lines read" % (name, len(f.read().splitlines()))
        except OSError:
            return "Can't open %s" % name
    m = re.match(r"^options?\s+solver\s+(\S+?)\s*;$", cmd)
    if m:
        solver = m.group(1)
        return None
    if re.match(r"^solve\s*;$", cmd):
        return "The AMPL stand-in has no solver %s" % solver
    return "syntax error: not understood: %s" % cmd


print(PROMPT, flush=True)
for line in sys.stdin:
    reply = answer(line.strip())
    if reply:
        print(reply)
    print(PROMPT, flush=True)
