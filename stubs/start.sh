#!/usr/bin/env bash
# Starts NetworkSettingsGR against the fiscal device stand-in: builds what is missing, runs the
# stand-in (stubs/FiscalDevice), links a serial line to it (socat, by default /dev/ttyUSB9) and
# runs the program on that line with stubs/serial-line preloaded; under xvfb-run when DISPLAY is
# unset. Arguments go to the stand-in (--serial, --version, --build, --no-lan, --no-wifi).
# Stops what it started when the program exits.
set -eu
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1024x768x24" "$0" "$@"
fi
root=$(cd "$(dirname "$0")/.." && pwd)
line=${SERIAL_LINE:-/dev/ttyUSB9}
speed=${PORT_SPEED:-115200}
network_port=${DEVICE_PORT:-8000}
serial_line_port=${SERIAL_LINE_PORT:-8001}
app=$root/src/NetworkSettingsGR/bin/Debug/net48/NetworkSettingsGR.exe
device=$root/stubs/FiscalDevice/bin/Debug/net48/FiscalDevice.exe
lib=$root/stubs/serial-line/bin/modemlines.so

[ -f "$app" ] && [ -f "$device" ] || dotnet build "$root/NetworkSettingsGR.sln"
if [ ! -f "$lib" ]; then
    mkdir -p "$(dirname "$lib")"
    gcc -shared -fPIC -O2 -o "$lib" "$root/stubs/serial-line/modemlines.c" -ldl
fi
if [ -e "$line" ]; then
    echo "$line already exists: set SERIAL_LINE to a path that does not" >&2
    exit 1
fi

pids=()
cleanup() {
    kill "${pids[@]}" 2>/dev/null || true
    wait 2>/dev/null || true
}
trap cleanup EXIT

mono "$device" --port "$network_port" --serial-line-port "$serial_line_port" "$@" &
pids+=($!)
for _ in $(seq 50); do
    (exec 3<>"/dev/tcp/127.0.0.1/$serial_line_port") 2>/dev/null && break
    sleep 0.2
done
socat "pty,raw,echo=0,link=$line" "tcp:127.0.0.1:$serial_line_port" &
pids+=($!)
for _ in $(seq 50); do
    [ -e "$line" ] && break
    sleep 0.1
done
# Keeps the line open between the program's opens, so socat does not end when the program closes it.
sleep infinity <>"$line" &
pids+=($!)

LD_PRELOAD=$lib mono "$app" "$line:$speed"
# A language change restarts the program as a new process: wait for it too.
while pgrep -f "mono $app" >/dev/null; do
    sleep 1
done
