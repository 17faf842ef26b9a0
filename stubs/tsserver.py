#!/usr/bin/env python3
# Stand-in for a TeamSpeak 2 voice server's TCP query port (the host these machines lack).
# It speaks the line protocol TeamspeakServerQueryInfo uses: the "[TS]" banner, then
# sl, sel, login, slogin, gi, si, cl, pl, msg, msgu, kick, banplayer and quit; every answer ends
# with OK or an ERROR line, blank lines are ignored. The voice servers (by port), their
# info, channels with sub-channels, players and accounts come from a JSON data file
# (default: tsserver.json beside this file). kick and banplayer remove the player (in memory only);
# messages are printed on stdout.
# Usage: python3 stubs/tsserver.py [PORT] [--data FILE] [--idle SECONDS]
# Listens on 127.0.0.1:PORT (default 51234); stops when killed or after SECONDS
# (default 3600) without a connection.
import argparse, json, os, socketserver, threading, time

lock = threading.Lock()
state = {}
started = time.time()


def servers():
    return state["servers"]


def walk(channels, parent=-1):
    # flatten the nested channels: (channel, parent id)
    for c in channels:
        yield c, parent
        yield from walk(c.get("channels", []), c["id"])


def players(srv):
    for c, _ in walk(srv["channels"]):
        for p in c.get("players", []):
            yield p, c["id"]


def q(s):
    return '"' + str(s) + '"'


def server_of(sess, arg):
    port = arg.strip() or sess.get("sel")
    return next((s for s in servers() if str(s["port"]) == str(port)), None)


def cmd_sl(sess, arg):
    return [str(s["port"]) for s in servers()]


def cmd_sel(sess, arg):
    srv = server_of(sess, arg) if arg.strip() else None
    if srv is None:
        raise ValueError("invalid id")
    sess.update(sel=str(srv["port"]), admin=False, logged=False)
    return []


def check(login, pw, accounts):
    return next((a for a in accounts if a["login"] == login and a["password"] == pw), None)


def cmd_login(sess, arg):
    srv = server_of(sess, "")
    if srv is None:
        raise ValueError("no server selected")
    name, _, pw = arg.strip().partition(" ")
    acc = check(name, pw, srv.get("accounts", [])) or check(name, pw, state.get("superadmins", []))
    if acc is None:
        raise ValueError("invalid login")
    sess["logged"] = True
    sess["admin"] = sess.get("admin") or acc.get("admin", False) or acc in state.get("superadmins", [])
    return []


def cmd_slogin(sess, arg):
    name, _, pw = arg.strip().partition(" ")
    if check(name, pw, state.get("superadmins", [])) is None:
        raise ValueError("invalid login")
    sess["admin"] = sess["logged"] = True
    return []


def cmd_gi(sess, arg):
    g = state["general"]
    srvs = servers()
    allp = [p for s in srvs for p, _ in players(s)]
    lines = ["total_server_uptime=%d" % (g.get("uptime", 0) + time.time() - started),
             "total_server_version=" + g.get("version", ""),
             "total_server_platform=" + g.get("platform", ""),
             "total_servers=%d" % len(srvs),
             "total_users_online=%d" % len(allp),
             "total_users_maximal=%d" % sum(s.get("maxusers", 0) for s in srvs),
             "total_channels=%d" % sum(len(list(walk(s["channels"]))) for s in srvs)]
    for key, idx in (("packetssend", "ps"), ("bytessend", "bs"), ("packetsreceived", "pr"), ("bytesreceived", "br")):
        lines.append("total_%s=%d" % (key, sum(p.get(idx, 0) for p in allp)))
    lines += ["total_bwinlastsec=0", "total_bwoutlastsec=0", "total_bwinlastmin=0", "total_bwoutlastmin=0"]
    lines += ["isp_%s=%s" % (k, v) for k, v in g.get("isp", {}).items()]
    return lines


def cmd_si(sess, arg):
    s = server_of(sess, arg)
    if s is None:
        raise ValueError("invalid id")
    ps = [p for p, _ in players(s)]
    lines = ["server_id=%d" % s["id"], "server_name=" + s["name"],
             "server_platform=" + state["general"].get("platform", ""),
             "server_welcomemessage=" + s.get("welcome", ""),
             "server_webpost_linkurl=" + s.get("linkurl", ""), "server_webpost_posturl=",
             "server_password=%d" % (1 if s.get("password") else 0),
             "server_clan_server=%d" % (1 if s.get("clan") else 0),
             "server_udpport=%s" % s["port"], "server_maxusers=%d" % s.get("maxusers", 0)]
    for key, idx in (("packetssend", "ps"), ("bytessend", "bs"), ("packetsreceived", "pr"), ("bytesreceived", "br")):
        lines.append("server_%s=%d" % (key, sum(p.get(idx, 0) for p in ps)))
    lines += ["server_uptime=%d" % (s.get("uptime", 0) + time.time() - started),
              "server_currentusers=%d" % len(ps),
              "server_currentchannels=%d" % len(list(walk(s["channels"]))),
              "server_bwinlastsec=0", "server_bwoutlastsec=0", "server_bwinlastmin=0", "server_bwoutlastmin=0"]
    return lines


def cmd_cl(sess, arg):
    s = server_of(sess, arg)
    if s is None:
        raise ValueError("invalid id")
    rows = ["id\tcodec\tparent\td\tmaxusers\tname\tflags\tpassword\ttopic"]
    for c, parent in walk(s["channels"]):
        flags = (0 if c.get("registered", True) else 1) | (2 if c.get("moderated") else 0) \
            | (4 if c.get("password") else 0) | (16 if c.get("default") else 0)
        rows.append("\t".join([str(c["id"]), str(c.get("codec", 5)), str(parent), str(c.get("order", 0)),
                               str(c.get("maxusers", 0)), q(c["name"]), str(flags),
                               "1" if c.get("password") else "0", q(c.get("topic", ""))]))
    return rows


def cmd_pl(sess, arg):
    s = server_of(sess, arg)
    if s is None:
        raise ValueError("invalid id")
    rows = ["p_id\tc_id\tps\tbs\tpr\tbr\tpl\tping\tlogintime\tidletime\tcprivs\tpprivs\tpflags\tip\tnick\tloginname"]
    for p, cid in players(s):
        nums = [p["id"], cid] + [p.get(k, 0) for k in ("ps", "bs", "pr", "br", "pl", "ping")]
        nums += [int(p.get("online", 0) + time.time() - started), p.get("idle", 0)]
        nums += [p.get(k, 0) for k in ("cprivs", "pprivs", "flags")]
        rows.append("\t".join([str(n) for n in nums] + [q(p.get("ip", "")), q(p["nick"]), q(p.get("login", ""))]))
    return rows


def find_player(sess, pid):
    s = server_of(sess, "")
    if not sess.get("admin"):
        raise ValueError("insufficient privileges")
    for c, _ in walk(s["channels"] if s else []):
        for p in c.get("players", []):
            if str(p["id"]) == pid:
                return s, c, p
    raise ValueError("invalid id")


def cmd_msg(sess, arg):
    if not sess.get("admin") or server_of(sess, "") is None:
        raise ValueError("insufficient privileges")
    print("msg to all on %s: %s" % (sess["sel"], arg.strip()), flush=True)
    return []


def cmd_msgu(sess, arg):
    pid, _, text = arg.strip().partition(" ")
    _, _, p = find_player(sess, pid)
    print("msg to %s on %s: %s" % (p["nick"], sess["sel"], text), flush=True)
    return []


def cmd_kick(sess, arg, done="kicked"):
    _, c, p = find_player(sess, arg.strip())
    c["players"].remove(p)
    print("%s %s on %s" % (done, p["nick"], sess["sel"]), flush=True)
    return []


COMMANDS = {"sl": cmd_sl, "sel": cmd_sel, "login": cmd_login, "slogin": cmd_slogin, "gi": cmd_gi,
            "si": cmd_si, "cl": cmd_cl, "pl": cmd_pl, "msg": cmd_msg, "msgu": cmd_msgu, "kick": cmd_kick,
            "banplayer": lambda sess, arg: cmd_kick(sess, arg, "banned")}


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        sess, buf = {}, b""
        self.request.sendall(b"[TS]\r\n")
        while True:
            data = self.request.recv(4096)
            if not data:
                return
            buf += data
            *lines, buf = buf.split(b"\n")
            out = []
            for raw in lines:
                line = raw.decode("utf-8", "replace").strip("\r")
                word, _, arg = line.strip().partition(" ")
                if not word:
                    continue  # blank lines are ignored
                if word.lower() == "quit":
                    self.request.sendall("".join(out).encode("utf-8"))
                    return
                fn = COMMANDS.get(word.lower())
                try:
                    if fn is None:
                        raise ValueError("unknown command")
                    with lock:
                        out += [l + "\r\n" for l in fn(sess, arg)] + ["OK\r\n"]
                except ValueError as e:
                    out.append("ERROR, %s\r\n" % e)
            if out:
                # all answers to one batch of lines go out together
                self.request.sendall("".join(out).encode("utf-8"))


def main():
    ap = argparse.ArgumentParser(description="TeamSpeak 2 query stand-in")
    ap.add_argument("port", nargs="?", type=int, default=51234)
    ap.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "tsserver.json"))
    ap.add_argument("--idle", type=float, default=3600)
    a = ap.parse_args()
    with open(a.data, encoding="utf-8") as f:
        state.update(json.load(f))
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    srv = socketserver.ThreadingTCPServer(("127.0.0.1", a.port), Handler)
    srv.daemon_threads = True
    srv.timeout = 1
    last = [time.time()]
    srv.verify_request = lambda *x: last.__setitem__(0, time.time()) or True
    print("tsserver stand-in on 127.0.0.1:%d" % a.port, flush=True)
    while time.time() - last[0] < a.idle:
        srv.handle_request()
    srv.server_close()


if __name__ == "__main__":
    main()
