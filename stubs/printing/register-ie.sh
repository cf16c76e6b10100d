#!/bin/bash
# Stand-in for installing Internet Explorer: records the SHDocVw stand-in (Printing.Stubs.dll in the
# given folder, default bin/) as the browser where IEHTMLPrinter looks for IE, HKLM\...\App Paths\
# IEXPLORE.EXE in Mono's registry. Needs root (Mono keeps HKLM in /etc/mono/registry); safe to rerun.
set -e
dll="$(cd "${1:-$(dirname "$0")/../../bin}" && pwd)/Printing.Stubs.dll"
[ -f "$dll" ] || { echo "register-ie.sh: $dll not built" >&2; exit 1; }
csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IEXPLORE.EXE").SetValue("", "'"$dll"'");'
