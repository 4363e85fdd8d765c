#!/usr/bin/env bash
# Starts the SQL Server stand-in when it is not running, then builds and starts the host, which
# prints the address of each service it opened. Arguments are passed on to the host.
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/datenbank.sh
dotnet build host/ElvoNex.Host.csproj -nologo -v q
# Mono's thread pool grows by one thread each half second; the open hosts need more at once.
export MONO_THREADS_PER_CPU=50
exec mono host/bin/Debug/net48/ElvoNex.Host.exe "$@"
