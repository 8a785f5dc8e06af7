#!/bin/bash
# Stands in for an installed Windows printer: Debian's CUPS with its PDF queue "PDF" (printer-driver-cups-pdf).
# A document printed to it lands as a PDF in ~/PDF/. Needs root. $1 (the output folder) is not used.
# Starts cupsd when it is not running and adds the queue when it is missing or has another PPD, so it can run again.
# The queue's PPD is Debian's CUPS-PDF_opt.ppd cut down so that Mono's System.Drawing sees it as a Windows
# driver would report it: every paper size under its own number (Mono numbers only the sizes it knows, all
# others are 0 and clash), A4 as PaperKind.A4 (Mono wants 827 x 1169 hundredths of an inch, so 595.5 pt
# wide), and one paper source (Auto), which Mono takes as the default source.
set -eu
ppd=/etc/cups/stand-in-PDF.ppd
awk -v keep="A4 Letter Legal Executive Ledger EnvDL" '
BEGIN { n = split(keep, k, " "); for (i = 1; i <= n; i++) ok[k[i]] = 1 }
/^\*(PageSize|PageRegion|ImageableArea|PaperDimension) / { name = $2; sub(/[\/:].*/, "", name); if (!(name in ok)) next; if ($0 ~ /^\*PaperDimension A4\//) sub(/"595 /, "\"595.5 ") }
{ print }
/^\*CloseUI: \*PageRegion/ { print "*OpenUI *InputSlot/Media Source: PickOne\n*OrderDependency: 10 AnySetup *InputSlot\n*DefaultInputSlot: Auto\n*InputSlot Auto/Automatic Selection: \"\"\n*CloseUI: *InputSlot" }
' /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd > "$ppd"
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
  cupsd
  for i in $(seq 1 50); do lpstat -r 2>/dev/null | grep -q "is running" && break; sleep 0.2; done
fi
if ! lpstat -p PDF >/dev/null 2>&1 || ! grep -q "^\*InputSlot Auto/" /etc/cups/ppd/PDF.ppd 2>/dev/null; then
  lpadmin -p PDF -E -v cups-pdf:/ -P "$ppd" 2>/dev/null
  lpadmin -d PDF
fi
