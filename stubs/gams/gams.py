#!/usr/bin/env python3
# GAMS program stand-in: NOT GAMS. Copied into the output folder under the fixed program name
# that GamsCmd starts. It reads the .gms file named first on its command line, writes each
# "Set name / e1, e2, ... /;" it finds as a set to the gdx= file (the GDX stand-in's plain text
# format, see ../gdx/gdx.c) and prints a short log. It solves nothing.
import re
import sys

args = sys.argv[1:]
if not args:
    print("*** No input file given")
    sys.exit(1)
model = args[0]
gdx = next((a[4:] for a in args[1:] if a.lower().startswith("gdx=")), None)
print("--- Job %s Start (GAMS stand-in)" % model)
try:
    with open(model) as f:
        text = f.read()
except OSError:
    print("*** Could not open input file %s" % model)
    sys.exit(2)
sets = re.findall(r"\bsets?\s+(\w+)\s*(?:\"([^\"]*)\"|([^/;]*?))\s*/([^/]*)/\s*;", text, re.I)
print("--- Sets found: %d" % len(sets))
if gdx:
    with open(gdx, "w") as out:
        for name, quoted, plain, elements in sets:
            out.write("S 0 1 %s %s\n" % (name, (quoted or plain).strip()))
            for element in re.split(r"[,\s]+", elements.strip()):
                if element:
                    out.write("R %s 0\n" % element)
    print("--- GDX file written: %s" % gdx)
print("*** Status: Normal completion")
