#!/usr/bin/env bash
# Stand-in for a printer: starts CUPS if it is not running and makes its PDF printer (CUPS-PDF)
# the default queue, so that the print dialog and the print preview find a printer.
set -eu
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
