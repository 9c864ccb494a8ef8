#!/usr/bin/env bash
# Installs the add-in's scripts where its code looks for them: the host's folders C:\ProgramData\SpaceClaim\AddIns\<vendor>\...
# are, in the host stand-in, under the machine's common application data folder (/usr/share under Mono); the code names
# three vendor folders.
set -e
cd "$(dirname "$0")"
for vendor in QuasaTro GUICADTools SpaceClaimTools; do
    dest=/usr/share/SpaceClaim/AddIns/$vendor/Tube_v25r1/zh-Hans
    mkdir -p "$dest"
    if ls src/Scripts/*.scscript >/dev/null 2>&1; then cp src/Scripts/*.scscript "$dest/"; fi
done
