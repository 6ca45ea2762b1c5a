#!/usr/bin/env bash
# Starts DidjEdit under Mono: builds it, sets the registry value HKLM\SOFTWARE\DidjEdit "chemin"
# (Mono keeps its registry in files, under MONO_REGISTRY_PATH) to the data folder copied beside
# DidjEdit.exe, and runs it, under Xvfb when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build DidjEdit.csproj -nologo -v q
out="$PWD/bin/Debug"
key="$out/registry/LocalMachine/software/didjedit"
mkdir -p "$key"
printf '<values>\n<value name="chemin" type="string">%s</value>\n</values>\n' "$out/data/" > "$key/values.xml"
export MONO_REGISTRY_PATH="$out/registry"
if [ -n "${DISPLAY:-}" ]; then
	exec mono "$out/DidjEdit.exe" "$@"
else
	exec xvfb-run -a mono "$out/DidjEdit.exe" "$@"
fi
