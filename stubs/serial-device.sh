#!/bin/sh
# Stand-in for a serial device (test/development use only): builds the LD_PRELOAD library from modemlines.c
# (so Mono's SerialPort can open a pseudo-terminal) and starts socat with a pseudo-terminal pair:
#   /tmp/zenvarel-port    the program's end (open it in ZENVAREL)
#   /tmp/zenvarel-device  the device's end (write commands into it, read what the program sends)
# Runs until stopped (Ctrl+C).
set -e
DIR=$(cd "$(dirname "$0")" && pwd)
LIB=${ZENVAREL_MODEMLINES:-/tmp/zenvarel-modemlines.so}
cc -shared -fPIC -o "$LIB" "$DIR/modemlines.c" -ldl
cat <<INFO
Start the program:  LD_PRELOAD=$LIB mono ZENVAREL.exe   (port: /tmp/zenvarel-port)
Send from the device:  printf '{MAP|SET|Home|-36.85|174.76}\n' > /tmp/zenvarel-device
Read what the program sends:  cat /tmp/zenvarel-device
INFO
exec socat pty,raw,echo=0,link=/tmp/zenvarel-port pty,raw,echo=0,link=/tmp/zenvarel-device
