#!/bin/sh
# Starts 小筑笔记 (TreedNote) from the build output, with the server stand-in (stubs/Server)
# on 127.0.0.1:18090 (the ServerUrl of TreedNote.exe.config) when it is not running yet.
# Build first with ./build.sh (or dotnet build TreedNote.slnx). Arguments are passed to the program.
cd "$(dirname "$0")"
if ! curl -s -o /dev/null "http://127.0.0.1:18090/invite?t=enable"; then
    mono stubs/Server/bin/Debug/net48/TreedNoteServer.exe 18090 "${TREEDNOTE_SERVER_DATA:-$HOME/.treednote-server}" >/dev/null 2>&1 &
    sleep 1
fi
cd 003_Platform/bin/Debug/net48 && exec mono TreedNote.exe "$@"
