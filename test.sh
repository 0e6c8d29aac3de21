#!/usr/bin/env bash
# Builds everything and runs all tests (under Mono). The tests start the stand-in servers they need.
set -eu
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build DataExtractionTool.sln -v q -clp:NoSummary
# The program keeps its local database next to the test host, so test runs take turns.
flock /tmp/DataExtractionTool.tests.lock xvfb-run -a dotnet test tests/DataExtractionTool.Tests --no-build --logger "trx;LogFileName=results.trx" --results-directory TestResults "$@"
