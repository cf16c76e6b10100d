#!/bin/bash
# Stand-in for the printer: Debian's CUPS with cups-pdf queues (the default queue PDF, and PDF2
# to show printing to a named printer). Jobs land as PDF files in ~/PDF. Needs root; safe to rerun.
set -e
if ! lpstat -r 2> /dev/null | grep -qx "scheduler is running"; then
    cupsd
    for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2> /dev/null | grep -qx "scheduler is running" && break; sleep 0.5; done
fi
for q in PDF PDF2; do
    lpstat -p "$q" > /dev/null 2>&1 || lpadmin -p "$q" -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2> /dev/null
done
lpadmin -d PDF
