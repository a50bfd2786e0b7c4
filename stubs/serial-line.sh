#!/bin/bash
# Stand-in for the serial device: a virtual null-modem cable. socat joins two
# pseudo-terminals linked as /dev/ttyS90 and /dev/ttyS91 (Mono's SerialPort.GetPortNames
# lists /dev/ttyS*), so what one program writes to one end the other reads from the other.
# Starts that pair unless it runs, builds ptyioctl.so beside this file, then runs the
# command given (if any) with ptyioctl.so preloaded, so SerialPort.Open works on a pty.
# Usage: bash stubs/serial-line.sh [command...]   (as root: the links are made in /dev)
set -e
here="$(cd "$(dirname "$0")" && pwd)"
if ! pgrep -f "link=/dev/ttyS90" >/dev/null; then
    setsid socat pty,raw,echo=0,link=/dev/ttyS90 pty,raw,echo=0,link=/dev/ttyS91 </dev/null >/dev/null 2>&1 &
    for i in $(seq 50); do [ -e /dev/ttyS90 ] && [ -e /dev/ttyS91 ] && break; sleep 0.1; done
fi
[ "$here/ptyioctl.so" -nt "$here/ptyioctl.c" ] || gcc -shared -fPIC -o "$here/ptyioctl.so" "$here/ptyioctl.c" -ldl
if [ $# -gt 0 ]; then
    LD_PRELOAD="$here/ptyioctl.so" exec "$@"
fi
