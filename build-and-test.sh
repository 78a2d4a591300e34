#!/usr/bin/env bash
# Builds Backend.sln and runs the xunit tests under a virtual display (MariaDB must be up).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Backend.sln
xvfb-run -a mono tests/bin/Debug/net48/xunit.console.exe tests/bin/Debug/net48/tests.dll -parallel none
