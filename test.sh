# Runs the job on a pubs.db made from pubs.sql, then on one without jobs.
root=$(pwd)
dotnet build -v q || exit 1
pass=0 fail=0
check() {
    if [ "$1" = "$2" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $3: $1"; fi
}
cd "$(mktemp -d)"
sqlite3 pubs.db < "$root/pubs.sql"
check "$(dotnet run --no-build --project "$root")$(sqlite3 pubs.db 'select * from jobs')" "cmd1|10|10
bobaaa|20|20" job
sqlite3 pubs.db 'drop table jobs'
check "$(dotnet run --no-build --project "$root")" "SQLite Error 1: 'no such table: jobs'." error
echo "$pass passed, $fail failed"
[ $fail = 0 ]
