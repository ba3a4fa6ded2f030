#!/usr/bin/env bash
# A MariaDB server of its own for 058's tests, in a folder of its own on 127.0.0.1:
#   mariadb.sh start FOLDER PORT   makes the server's files, starts it, waits for it and creates
#                                  database rdm with user rdm, password secret;
#   mariadb.sh database FOLDER NAME  creates one more database for user rdm;
#   mariadb.sh stop FOLDER         stops it (the caller removes the folder).
# Needs Debian's mariadb-server (mariadbd, mariadb-install-db, mariadb).
set -e
action=$1
dir=$2
case "$action" in
start)
    port=$3
    user=()
    [ "$(id -u)" = 0 ] && user=(--user=root)
    mkdir -p "$dir/data"
    mariadb-install-db --no-defaults --datadir="$dir/data" "${user[@]}" --auth-root-authentication-method=normal --skip-test-db >"$dir/install.log" 2>&1
    mariadbd --no-defaults --datadir="$dir/data" "${user[@]}" --bind-address=127.0.0.1 --port="$port" \
        --socket="$dir/sock" --pid-file="$dir/pid" --skip-name-resolve --log-error="$dir/error.log" >/dev/null 2>&1 &
    for _ in $(seq 1 100); do
        mariadb --no-defaults -S "$dir/sock" -uroot -e "SELECT 1" >/dev/null 2>&1 && break
        sleep 0.2
    done
    mariadb --no-defaults -S "$dir/sock" -uroot -e "CREATE DATABASE rdm; CREATE USER 'rdm'@'%' IDENTIFIED BY 'secret'; GRANT ALL ON rdm.* TO 'rdm'@'%';"
    ;;
database)
    mariadb --no-defaults -S "$dir/sock" -uroot -e "CREATE DATABASE \`$3\`; GRANT ALL ON \`$3\`.* TO 'rdm'@'%';"
    ;;
stop)
    [ -f "$dir/pid" ] && kill "$(cat "$dir/pid")"
    for _ in $(seq 1 100); do
        [ -f "$dir/pid" ] || break
        sleep 0.2
    done
    ;;
esac
