#!/bin/bash
# 統合アーカイバ DLL（7-zip32, unzip32, unlha32）と kernel32 の SearchPath の stand-in を
# $1（プログラムのフォルダ）に、Mono の DllImport が探す名前 lib<名前>.so で作る。要: gcc, libarchive-dev
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p "$1"
for n in 7-zip32 unzip32 unlha32; do gcc -shared -fPIC -O2 -Wall -o "$1/lib$n.so" $n.c arc.c -larchive; done
gcc -shared -fPIC -O2 -Wall -o "$1/libkernel32.so" kernel32.c -ldl
