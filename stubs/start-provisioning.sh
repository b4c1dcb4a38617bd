#!/bin/sh
# Starts the provisioning server stand-in (stubs/provisioning_server.py) where the program looks for
# it: the host name that 003's ServiceManager.InitilizeTsunagaruNet sets (the second one when
# HDComMobile_TestMode.Prop exists) is mapped to 127.0.0.1 in /etc/hosts and served on
# 127.0.0.1:443 with a self-signed certificate for that name (made once under bin/provisioning/),
# which Mono is made to trust with cert-sync. Checks under Mono that the name then validates.
# Needs root (port 443, /etc/hosts, Mono's machine store). "stop" ends the server.
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
DIR=$ROOT/bin/provisioning
PID=$DIR/server.pid

if [ "$1" = stop ]; then
    if [ -f "$PID" ]; then kill "$(cat "$PID")" 2>/dev/null || true; rm -f "$PID"; fi
    exit 0
fi

N=1
if [ -e HDComMobile_TestMode.Prop ] || [ -e "$ROOT/bin/HDComMobile_TestMode.Prop" ]; then N=2; fi
HOST=$(sed -n 's/.*m_hdvcTsunagaru\.Server = "\([^"]*\)";.*/\1/p' "$ROOT/HDVC/src/Business/ServiceManager.cs" | sed -n ${N}p)
[ -n "$HOST" ] || { echo "no host name found in ServiceManager.cs" >&2; exit 1; }

mkdir -p "$DIR"
if [ -f "$PID" ] && kill -0 "$(cat "$PID")" 2>/dev/null; then
    echo "provisioning stand-in already running (pid $(cat "$PID"))"
else
    /usr/bin/python3 "$ROOT/stubs/provisioning_server.py" --host 127.0.0.1 --port 443 --name "$HOST" \
        --cert "$DIR/$HOST.crt" --key "$DIR/$HOST.key" > "$DIR/server.log" 2>&1 &
    echo $! > "$PID"
    i=0
    until grep -q '^listening' "$DIR/server.log"; do
        i=$((i + 1))
        if [ $i -gt 100 ] || ! kill -0 "$(cat "$PID")" 2>/dev/null; then cat "$DIR/server.log" >&2; exit 1; fi
        sleep 0.1
    done
fi

# cert-sync makes Mono's machine store hold exactly the bundle it is given: the system's CAs go too.
BUNDLE=/etc/ssl/certs/ca-certificates.crt
[ -f $BUNDLE ] || BUNDLE=
cat $BUNDLE "$DIR/$HOST.crt" > "$DIR/trust.pem"
cert-sync --quiet "$DIR/trust.pem"
grep -q "^127\.0\.0\.1[[:space:]]\+$HOST\$" /etc/hosts || echo "127.0.0.1 $HOST" >> /etc/hosts

OUT=$(csharp -e "System.Console.WriteLine(new System.Net.WebClient().DownloadString(\"https://$HOST/mobi/w/vcheck\"));" 2>&1)
case $OUT in
    *latest_version*) ;;
    *) echo "$OUT" >&2; echo "Mono does not reach https://$HOST/ with a valid certificate" >&2; exit 1 ;;
esac
echo "provisioning stand-in: https://$HOST/ -> 127.0.0.1:443 (pid $(cat "$PID"), log $DIR/server.log)"
