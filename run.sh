#!/bin/bash
# Starts SSR_Device against the stand-in boards of stubs/Board: Bluetooth on /dev/ttyUSB0, USB-CAN
# on /dev/ttyUSB1, WinUSB on /tmp/ssr_winusb0 (other paths through SSR_BT_PORT, SSR_CAN_PORT,
# SSR_WINUSB). Arguments, such as /tradeshow, go to the program. Stops the boards when it ends.
set -e
cd "$(dirname "$0")"
bt=${SSR_BT_PORT:-/dev/ttyUSB0}
can=${SSR_CAN_PORT:-/dev/ttyUSB1}
winusb=${SSR_WINUSB:-/tmp/ssr_winusb0}
dotnet build -nologo -v q -clp:ErrorsOnly stubs/Board/Board.csproj
dotnet build -nologo -v q -clp:ErrorsOnly src/SSR_Device.csproj
bin=$PWD/src/bin/Debug/net48
for link in "$bt" "$can" "$winusb"; do
    if [ -L "$link" ]; then rm -f "$link"; fi
done
boards=""
trap 'kill $boards 2>/dev/null; rm -f "$bt" "$can" "$winusb"' EXIT
for pair in "bluetooth $bt" "usbcan $can" "winusb $winusb"; do
    mono stubs/Board/bin/Debug/net48/Board.exe $pair &
    boards="$boards $!"
done
sleep 1
WINUSB_DEVICES=$winusb LD_PRELOAD=$bin/libserialshim.so mono "$bin/SSR_Device.exe" "$@"
