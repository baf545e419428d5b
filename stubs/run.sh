#!/usr/bin/env bash
# Stand-in runner (stubs/): runs the command it is given beside the relay board stand-in.
# It builds the pty shim (ptyshim.c) with gcc, starts relayboard.py with its links in
# $DALDETIX_BOARD (default /tmp/daldetix-board), runs the command with LD_PRELOAD set to the
# shim and DALDETIX_BOARD exported, then stops the board and exits with the command's code.
set -u
here=$(cd "$(dirname "$0")" && pwd)
export DALDETIX_BOARD=${DALDETIX_BOARD:-/tmp/daldetix-board}
mkdir -p "$DALDETIX_BOARD"
gcc -shared -fPIC -o "$DALDETIX_BOARD/ptyshim.so" "$here/ptyshim.c" -ldl || exit 1
rm -f "$DALDETIX_BOARD/ProXR"
python3 "$here/relayboard.py" "$DALDETIX_BOARD" &
board=$!
for _ in $(seq 50); do [ -e "$DALDETIX_BOARD/ProXR" ] && break; sleep 0.1; done
LD_PRELOAD="$DALDETIX_BOARD/ptyshim.so" "$@"
rc=$?
kill "$board"
wait "$board" 2>/dev/null
exit $rc
