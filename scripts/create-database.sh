#!/usr/bin/env bash
# Builds a fresh Training Manager database at the absolute path DBFILE on the local Firebird server
# from TelreRo.TrainingManager/Database/TrainingManager.sql.  An existing file at DBFILE is removed first.
# SYSDBA's password is read from the server's install (never stored in the repository).
# Usage: scripts/create-database.sh DBFILE
set -euo pipefail

if [ $# -ne 1 ] || [ "${1#/}" = "$1" ]; then
    echo "usage: $0 DBFILE (an absolute path)" >&2
    exit 2
fi
DBFILE="$1"
HERE="$(cd "$(dirname "$0")" && pwd)"
SCHEMA="$HERE/../TelreRo.TrainingManager/Database/TrainingManager.sql"
PASSWORD_FILE=/etc/firebird/3.0/SYSDBA.password

ISC_PASSWORD="$(sed -n 's/^ISC_PASSWORD="\{0,1\}\([^"]*\)"\{0,1\}$/\1/p' "$PASSWORD_FILE")"
if [ -z "$ISC_PASSWORD" ]; then
    echo "no ISC_PASSWORD in $PASSWORD_FILE" >&2
    exit 1
fi
export ISC_USER=SYSDBA ISC_PASSWORD

# The server (user firebird) creates the file: its folder must be writable for it (a+rwx keeps a sticky bit).
mkdir -p "$(dirname "$DBFILE")"
chmod a+rwx "$(dirname "$DBFILE")"
rm -f "$DBFILE"

run_isql() {
    local output status
    set +e
    output="$(isql-fb -q -bail "$@" 2>&1)"
    status=$?
    set -e
    if [ $status -ne 0 ] || printf '%s\n' "$output" | grep -Eq 'Statement failed|SQLSTATE|^Dynamic SQL Error|Unable to complete'; then
        printf '%s\n' "$output" >&2
        echo "isql-fb failed" >&2
        exit 1
    fi
}

CREATE_SQL="$(mktemp)"
trap 'rm -f "$CREATE_SQL"' EXIT
printf "SET SQL DIALECT 3;\nCREATE DATABASE 'localhost:%s' PAGE_SIZE 16384 DEFAULT CHARACTER SET UTF8;\n" "$DBFILE" > "$CREATE_SQL"
run_isql -i "$CREATE_SQL"
run_isql -i "$SCHEMA" "localhost:$DBFILE"
echo "Created $DBFILE"
