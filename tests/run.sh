#!/usr/bin/env bash
# Builds every project, then runs the tests under Mono inside Xvfb (some tests open forms).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build CustomClient.slnx -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/CustomClient.Tests/bin/Debug/net48/CustomClient.Tests.dll -noshadow "$@"
