#!/bin/bash
# Starts the program under Mono (building it first when needed). Arguments are handed on to
# KP.exe, for example: ./start.sh startup_off
cd "$(dirname "$0")"
[ -f bin/Debug/net48/KP.exe ] || dotnet build KP.csproj -v q || exit 1
export MONO_IOMAP=all
export PATH="$PWD/stubs:$PATH"
if [ -z "$DISPLAY" ]; then
	export DISPLAY=:99
	Xvfb :99 -screen 0 1024x768x24 >/dev/null 2>&1 &
	sleep 2
	trayer --edge top --align right >/dev/null 2>&1 &
	sleep 1
fi
# Mono reads no clipboard while nothing owns it, so claim it when it is empty.
xclip -o -selection clipboard -t TARGETS >/dev/null 2>&1 || printf '' | xclip -selection clipboard
exec mono bin/Debug/net48/KP.exe "$@"
