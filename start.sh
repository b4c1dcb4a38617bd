#!/usr/bin/env bash
# Starts the program: builds it, installs the default data when absent, starts the provisioning
# server stand-in (with its host-name mapping; needs root), and runs HDVC.exe under Mono on
# $DISPLAY, or under xvfb-run when there is none. Arguments are passed to HDVC.exe.
# VCCORE_LISTEN (default 127.0.0.2:5060) is the loopback address the call engine stand-in answers on.
set -euo pipefail
cd "$(dirname "$0")"
make -s all install-data >/dev/null
bash stubs/start-provisioning.sh
export MONO_IOMAP=all
export LD_LIBRARY_PATH="$PWD/bin/ole32${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
cd bin
if [ -n "${DISPLAY:-}" ]; then
    exec mono HDVC.exe "$@"
else
    exec xvfb-run -a -s "-screen 0 1280x800x24" mono HDVC.exe "$@"
fi
