#!/usr/bin/env bash
# Builds both programs, the native stand-ins in stubs/ and the tests; "./build.sh test" also runs
# the tests, their windows under Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo
[ "${1:-}" = test ] || exit 0
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
cd tests/bin/Debug/net48
xvfb-run -a mono "${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" Tests.dll \
  -parallel none -noshadow
