#!/usr/bin/env bash
# Builds PoE_Con and starts it with one stand-in unit (stubs/PoEUnit) for each unit of the shipped
# settings (127.0.0.1:8081 and 127.0.0.1:8082, password "password"); the stand-ins end with it.
set -e
cd "$(dirname "$0")"
dotnet build stubs/PoEUnit -nologo -v q
dotnet build src -nologo -v q
trap 'kill $(jobs -p) 2>/dev/null' EXIT
for port in 8081 8082; do
  mono stubs/PoEUnit/bin/Debug/net48/PoEUnit.exe $port password &
done
cd src/bin/Debug/net48
MONO_IOMAP=all mono PoE_Con.exe
