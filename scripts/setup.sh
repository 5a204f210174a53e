#!/usr/bin/env bash
# Installs what the build, the tests and the example need (Mono, Firebird 3, Xvfb) when it is missing,
# and starts the local Firebird server (127.0.0.1:3050).
set -e
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v isql-fb >/dev/null || need="$need firebird3.0-server firebird3.0-utils"
command -v xvfb-run >/dev/null || need="$need xvfb xauth"
if [ -n "$need" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
# A guardian left over from the install can linger as a zombie: only a running or sleeping one counts.
if ! pgrep -x -r R,S,D fbguard >/dev/null; then
    mkdir -p /run/firebird3.0 && chown firebird:firebird /run/firebird3.0
    su -s /bin/sh firebird -c "/usr/sbin/fbguard -daemon -forever"
fi
for i in $(seq 1 30); do
    (exec 3<>/dev/tcp/127.0.0.1/3050) 2>/dev/null && exit 0
    sleep 1
done
echo "Firebird did not start" >&2
exit 1
