#!/usr/bin/env bash
# Installs the add-in's scripts where its code looks for them: the host's folder C:\ProgramData\SpaceClaim\AddIns\...
# is, in the host stand-in, the machine's common application data folder (/usr/share under Mono).
set -e
cd "$(dirname "$0")"
dest=/usr/share/SpaceClaim/AddIns/QuasaTro/Tube_v25r1/zh-Hans
mkdir -p "$dest"
if ls src/Scripts/*.scscript >/dev/null 2>&1; then cp src/Scripts/*.scscript "$dest/"; fi
