#!/usr/bin/env bash
# Installs the test certificate, restores and builds the solution, then runs the tests under mono;
# fails when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/certificado-teste.sh
dotnet build NFE_dll.sln
pacotes=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')
# -noshadow: the tests load the assemblies from the build's folder, not from copies that
# Mono makes of them while several tests start at once.
mono "$pacotes/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/NFE_dll.Tests/bin/Debug/net48/NFE_dll.Tests.dll -noshadow
