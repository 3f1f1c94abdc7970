#!/usr/bin/env bash
# Runs the built Program.exe under mono on a fresh books.sdf; checks what it prints and what the table then holds.
cd "$(dirname "$0")/.." || exit 2
exe=$PWD/src/Program/bin/Debug/net48/Program.exe
passed=0; failed=0

# run SQL: a new books.sdf from Book.sql and SQL, the program run on it; sets out and rows
run() {
    dir=$(mktemp -d)
    { cat src/Program/Book.sql; echo "$1"; } | sqlite3 "$dir/books.sdf"
    out=$(cd "$dir" && LANG=C.UTF-8 mono "$exe" < /dev/null 2>&1)
    rows=$(sqlite3 "$dir/books.sdf" 'SELECT * FROM Book ORDER BY IDBook' | tr '\n' ' ')
    rm -rf "$dir"
}

# check NAME CONDITION
check() {
    if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); printf 'FAIL: %s\n%s\ntable: %s\n' "$1" "$out" "$rows"; fi
}

run ""
check "on an empty table the transaction commits and the listing shows География" \
    '[[ $out == *"Транзакция выполнена успешно!"* && $out == *"4 География 400 40.45"*
        && $rows == "1|Азбука|10|10.15 2|Букварь|20|20.25 3|Математика|30|30.35 4|География|400|40.45 " ]]'

run "INSERT INTO Book VALUES (3, 'Старая', 1, 1);"
check "a taken id fails the scope and rolls back the books inserted before it" \
    '[[ $out == *"Error!"* && $out == *"UNIQUE constraint failed: Book.IDBook"* && $rows == "3|Старая|1|1 " ]]'

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
