#!/bin/sh
# Printer stand-in: Mono prints through CUPS, and with no printer even the print preview fails.
# Starts Debian's cupsd (if it is not running) with a PDF printer (printer-driver-cups-pdf) as
# the default; printed pages land as PDF files in ~/PDF. Run as root.
set -e
if lpstat -r | grep -q "not running"; then
    cupsd
    while lpstat -r | grep -q "not running"; do sleep 0.2; done
fi
lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
