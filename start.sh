#!/usr/bin/env bash
# Starts the stand-in servers the program talks to (when they are not running yet), then the
# program itself under Mono: `./start.sh` opens the main window, `./start.sh backup all`,
# `./start.sh Polling` etc. run the scheduler jobs. State of the servers lives in ./run.
set -eu
cd "$(dirname "$0")"
root=$(pwd)
run="$root/run"
export MONO_IOMAP=all
SQL_PASSWORD=${SQL_PASSWORD:-Secret1}

[ -f src/bin/Debug/net48/DataExtractionTool.exe ] || dotnet build DataExtractionTool.sln -v q -clp:NoSummary >/dev/null

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }

start() { # port, log name, command...
    local port=$1 name=$2; shift 2
    listening "$port" && return 0
    nohup "$@" >"$run/$name.log" 2>&1 &
    for _ in $(seq 50); do listening "$port" && return 0; sleep 0.2; done
    echo "$name did not start, see $run/$name.log" >&2
}

mkdir -p "$run/transfer/downloads" "$run/sqlserver" "$run/ftp" "$run/mail"
[ -f "$run/transfer/accounts.txt" ] || echo "tool:tool" > "$run/transfer/accounts.txt"
# The password the program zips extractions with, so the server can read them.
[ -f "$run/transfer/zippassword.txt" ] || printf ZIP_PASSWORD_PLACEHOLDER > "$run/transfer/zippassword.txt"

start 8733 transfer mono stubs/TransferService/bin/Debug/net48/TransferService.exe http://127.0.0.1:8733/TransferService.svc "$run/transfer"
start 1433 sqlserver mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe --data "$run/sqlserver" --port 1433 --user sa --password "$SQL_PASSWORD"
start 2121 ftp /usr/bin/python3 -m pyftpdlib -i 127.0.0.1 -p 2121 -w -d "$run/ftp" -u ftp -P ftp
start 2525 smtp /usr/bin/python3 -m smtpd -n -c DebuggingServer 127.0.0.1:2525

exec mono src/bin/Debug/net48/DataExtractionTool.exe "$@"
