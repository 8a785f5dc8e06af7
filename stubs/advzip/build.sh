#!/bin/bash
# Builds the advzip stand-in (advzip.c) into $1 as AdvZip.dll, the file the code looks for,
# and links libadvzip.so to it, the name under which Mono loads DllImport("advzip").
set -euo pipefail
cd "$(dirname "$0")"
gcc -shared -fPIC -O2 -std=gnu99 -Wall -o "$1/AdvZip.dll" advzip.c
ln -sf AdvZip.dll "$1/libadvzip.so"
