#!/usr/bin/env bash
# Builds the program, the stubs and the tests, then runs every test under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/DotWrapper.Tests -nologo -v q
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner=$(mktemp -d)
cp "$packages/xunit.runner.console/2.9.3/tools/net48/"* "$runner/"
# The runner gets a versioned file name, as the installer's exe would have, so that the dynamic
# configuration finds a version in the process's module name.
mv "$runner/xunit.console.exe" "$runner/xunit.console_v1.0.0.0000001.exe"
mv "$runner/xunit.console.exe.config" "$runner/xunit.console_v1.0.0.0000001.exe.config"
# A home of its own keeps the downloads of the tests out of the user's Downloads folder.
HOME=$(mktemp -d) PATH="$PWD/stubs/shell:$PATH" xvfb-run -a mono "$runner/xunit.console_v1.0.0.0000001.exe" \
    tests/DotWrapper.Tests/bin/Debug/net48/DotWrapper.Tests.dll -noshadow "$@" | tee "$runner/out.txt"
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' "$runner/out.txt")
read -r total errors failed skipped <<< "$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
[ "$((errors + failed))" -eq 0 ] && [ "$total" -gt 0 ]
