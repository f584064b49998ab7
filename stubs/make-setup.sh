#!/bin/sh
# Makes the stand-in package: INSTALLER_EXE with the zipped payload (stubs/payload and the
# licence key tool stand-in) appended, its offsets fixed with zip -A, written to OUTPUT_EXE.
# Usage: make-setup.sh INSTALLER_EXE OUTPUT_EXE
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
cp -r "$stubs/payload/." "$work/"
mcs -nologo -out:"$work/CR1-1.23/CR1-for-MT4-LicenseKeyTool-ja.exe" "$stubs/LicenseKeyTool.cs"
(cd "$work" && zip -qr package.zip CR1-1.23)
cat "$1" "$work/package.zip" > "$2"
zip -qA "$2"
rm -rf "$work"
