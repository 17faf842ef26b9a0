#!/usr/bin/env python3
# Stand-in for an ArmA / ArmA 2 game server's UDP status query (what ArmedAssaultServerQueryInfo asks).
# It answers the 10-byte request FE FD 00 <4-byte id> FF FF FF on 127.0.0.1:PORT with
#   00 <the 4-byte id>  key NUL value NUL ... "mission" NUL value NUL  NUL
#   "player_" NUL "team_" NUL "score_" NUL "deaths_" NUL NUL  then per player: name NUL team NUL score NUL deaths NUL
# (the program looks for "player_" from the 48th NUL-separated entry on, so every key it reads is sent)
# built from a JSON data file that is read again for every query (so edits show on the next query).
# Usage: python3 stubs/gameserver.py PORT [DATAFILE]   (DATAFILE defaults to stubs/gameserver.json)
# Runs until killed (Ctrl+C / SIGTERM).
import json, os, socket, sys

port = int(sys.argv[1])
datafile = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "gameserver.json")


def text(v):
    # NUL and BEL (0x07) separate entries in the reply, so they cannot be part of a value
    return str(v).replace("\0", "").replace("\a", "")


def reply(session):
    with open(datafile, encoding="utf-8") as f:
        d = json.load(f)
    players = d.get("players", [])
    mission = d.get("mission", "")
    version = text(d.get("gamever", ""))
    keys = [
        ("gamename", d.get("gamename", "arma")), ("gamever", version), ("groupid", d.get("groupid", 261)),
        ("hostname", d.get("hostname", "")), ("hostport", port), ("mapname", d.get("island", "")),
        ("gametype", d.get("gametype", "")), ("numplayers", len(players)),
        ("maxplayers", d.get("maxplayers", 0)), ("gamemode", d.get("gamemode", "")), ("timeleft", d.get("timeleft", "")),
        ("timelimit", d.get("timelimit", "")),
        ("password", 1 if d.get("password") else 0), ("param1", d.get("param1", "")), ("param2", d.get("param2", "")),
        ("actver", version.replace(".", "")), ("reqver", version.replace(".", "")), ("mod", d.get("mod", "")),
        ("equalModRequired", 1 if d.get("equalModRequired") else 0), ("gameState", 14 if mission else 2),
        ("platform", d.get("platform", "linux")), ("impl", d.get("impl", "")),
        ("mission", mission),  # the program stops reading keys here, so it comes last
    ]
    body = "".join(k + "\0" + text(v) + "\0" for k, v in keys) + "\0"
    body += "player_\0team_\0score_\0deaths_\0\0"
    for p in players:
        body += "".join(text(p.get(f, "" if f in ("name", "team") else 0)) + "\0" for f in ("name", "team", "score", "deaths"))
    return b"\0" + session + body.encode("utf-8")


sock = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
sock.bind(("127.0.0.1", port))
print("gameserver stand-in on 127.0.0.1:%d, data %s" % (port, datafile), flush=True)
try:
    while True:
        data, addr = sock.recvfrom(2048)
        if len(data) == 10 and data[:3] == b"\xfe\xfd\x00" and data[7:] == b"\xff\xff\xff":
            try:
                sock.sendto(reply(data[3:7]), addr)
            except (OSError, ValueError) as e:
                print("cannot answer: %s" % e, file=sys.stderr, flush=True)
except KeyboardInterrupt:
    pass
