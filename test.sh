#!/usr/bin/env bash
# Builds everything and runs all tests under Mono (xunit console runner). Run it under `xvfb-run -a`
# where there is no display: the forms' tests open real windows.
set -eu
cd "$(dirname "$0")"
dotnet build ZendeNia.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
export MONO_IOMAP=all
mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/*/bin/Debug/net48/JalleRio.ZendeNia.*.Tests.dll -noshadow "$@"
