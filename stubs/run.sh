#!/bin/bash
# Starts the program against the stand-in for the controller module and its radio nodes
# (stubs/ZWaveModule): builds the pty shim stubs/ptyline.so if missing, starts the stand-in with
# this script's standard input (type device commands there: press|wake|fail|alive|report <id>,
# state, quit), waits for its READY line, then starts the program from its output folder under the
# shim. When the stand-in ends, the program is ended too. Arguments go to the stand-in (--name N).
root="$(cd "$(dirname "$0")/.." && pwd)"
shim="$root/stubs/ptyline.so"
[ -f "$shim" ] || gcc -shared -fPIC -o "$shim" "$root/stubs/ptyline.c" -ldl || exit 1
log="$(mktemp)"
mono "$root/stubs/ZWaveModule/bin/Debug/net48/ZWaveModule.exe" "$@" <&0 > >(tee "$log") &
module=$!
trap 'kill $module $app 2>/dev/null; rm -f "$log"' EXIT
trap 'exit 130' INT TERM
until grep -q '^READY' "$log"; do
	kill -0 $module 2>/dev/null || exit 1
	sleep 0.2
done
cd "$root/ZWavePCController/bin/Debug/net48" || exit 1
LD_PRELOAD="$shim" mono ZWavePCController.exe &
app=$!
wait -n $module $app
