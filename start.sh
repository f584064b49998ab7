#!/bin/sh
# Builds the installer, makes CR1Setup.exe and runs it with this script's arguments ("/s" installs
# silently). .NET Framework 4.6.1's registration is written into MONO_REGISTRY_PATH (.registry/
# unless set), as a Windows machine that has the framework holds it.
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -c Release -nologo -v q
out="$root/src/bin/Release/net48"
sh "$root/stubs/make-setup.sh" "$out/Installer.exe" "$out/CR1Setup.exe"
: "${MONO_REGISTRY_PATH:=$root/.registry}"
ndp="$MONO_REGISTRY_PATH/LocalMachine/software/microsoft/net framework setup/ndp/v4/full"
mkdir -p "$ndp"
printf '<values>\n<value name="Release"\ntype="int">394254</value>\n</values>\n' > "$ndp/values.xml"
export MONO_REGISTRY_PATH MONO_IOMAP=all PATH="$root/stubs:$PATH"
exec mono "$out/CR1Setup.exe" "$@"
