#!/usr/bin/env bash
# Builds and starts the site and its database, runs the tests against it, then stops the site.
set -euo pipefail
cd "$(dirname "$0")"
./start.sh
trap './start.sh stop' EXIT
dotnet test tests/EMR.Tests -nologo
