#!/bin/sh
# Starts the program: the game servers stand-in in the background, then Host.exe, which reads the typed
# commands from standard input; when it quits, the servers stand-in ends too.
cd "$(dirname "$0")"
dotnet build host/Host.csproj -v q -nologo >/dev/null || exit 1
mono stubs/GameServer/bin/Debug/GameServer.exe "$@" > GameServer.log 2>&1 &
server=$!
sleep 1
mono host/bin/Debug/Host.exe
kill $server
