#!/usr/bin/env bash
# Starts the example of the three libraries under Mono: builds it and runs it, under Xvfb when
# there is no display.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build LibrariesExample.csproj -nologo -v q
if [ -n "${DISPLAY:-}" ]; then
	exec mono bin/Debug/LibrariesExample.exe "$@"
else
	exec xvfb-run -a mono bin/Debug/LibrariesExample.exe "$@"
fi
