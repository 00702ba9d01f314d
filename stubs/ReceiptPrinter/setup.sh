#!/bin/bash
# Stand-in for the receipt printer (a device): a CUPS queue named "Receipt" that takes the raw
# receipt text RawPrinterHelper sends (lp -o raw) and prints it to a PDF through cups-pdf (the PDFs
# land where cups-pdf puts them, /root/PDF for root). Point the station's receipt printer
# (Settings.ReceiptPrinter) at "Receipt" to print receipts and visit passes there. Run as root;
# ./test.sh runs it.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
install -m 0700 "$HERE/receipt-pdf" /usr/lib/cups/backend/receipt-pdf
running() { lpstat -r 2>/dev/null | grep -q '^scheduler is running'; }
running || cupsd
for i in $(seq 30); do running && break; sleep 1; done
lpstat -p Receipt >/dev/null 2>&1 || lpadmin -p Receipt -E -v receipt-pdf:/
# A machine with no printer at all gets this one as its default, so that print previews have a printer.
lpstat -d 2>/dev/null | grep -q 'system default destination:' || lpadmin -d Receipt
