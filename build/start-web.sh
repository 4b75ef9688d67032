#!/usr/bin/env bash
# Starts the web console (build it first): fastcgi-mono-server4 with web/ behind nginx on
# 127.0.0.1:${PORT:-8080}. Runs until Ctrl-C or SIGTERM, then stops both.
set -euo pipefail
cd "$(dirname "$0")/.."
root=$PWD port=${PORT:-8080} fport=${FCGI_PORT:-$((${PORT:-8080} + 1000))}
home=${WEB_HOME:-$root}  # the folder whose data/ralvorix.sdf the site uses (web.config names data/ralvorix.sdf)
dir=$home/data/web-$port
mkdir -p "$dir"
[ -f "$home/data/ralvorix.sdf" ] || bash build/newdb.sh "$home/data/ralvorix.sdf"
# a run of this script on the same port that was not stopped
for f in "$dir"/fcgi.pid "$dir"/nginx.pid; do
    [ -f "$f" ] && grep -qE 'mono|nginx' "/proc/$(cat "$f")/comm" 2>/dev/null && kill "$(cat "$f")" && sleep 1
    rm -f "$f"
done
for p in $port $fport; do
    ! (exec 3<>/dev/tcp/127.0.0.1/$p) 2>/dev/null || { echo "port $p is in use" >&2; exit 1; }
done
# each file and folder under web/ in its own case, for nginx (build/Web/nginx.conf)
(cd web && find . -mindepth 1 -path ./bin -prune -o -type f -printf '%P\n' -o -type d -printf '%P/\n') |
    sed 'h; s/[].^$()+?{}|*\\[]/\\&/g; s/\/$/\/?/; G; s/\n/$ \//; s/^/~*^\//; s/$/;/' > "$dir/paths.map"
sed "s#@DIR@#$dir#g; s#@ROOT@#$root#g; s#@PORT@#$port#g; s#@FCGI_PORT@#$fport#g" build/Web/nginx.conf > "$dir/nginx.conf"
# MONO_IOMAP: System.Web then looks the precompiled pages (web/bin/*.compiled) up ignoring case, as IIS does.
(cd "$home" && MONO_IOMAP=all exec fastcgi-mono-server4 /applications=/:"$root/web/" /socket=tcp:127.0.0.1:$fport) &
fcgi_pid=$!
echo $fcgi_pid > "$dir/fcgi.pid"
user=(); [ "$(id -u)" != 0 ] || user=(-g "user root;")  # nginx's workers would run as nobody
nginx -p "$dir" -e "$dir/nginx-error.log" -c "$dir/nginx.conf" "${user[@]}" &
nginx_pid=$!
trap 'kill $fcgi_pid $nginx_pid 2>/dev/null; rm -f "$dir/fcgi.pid"' EXIT
trap 'exit 1' INT TERM
for _ in $(seq 120); do
    sleep 1
    kill -0 $fcgi_pid $nginx_pid  # both still up
    status=$( (exec 3<>/dev/tcp/127.0.0.1/$port && printf 'GET /login.aspx HTTP/1.0\r\n\r\n' >&3 && head -c 12 <&3) 2>/dev/null || true)
    case $status in HTTP/1.?\ [1-4]*|HTTP/1.?\ 500) echo "web console: http://127.0.0.1:$port/"; break ;; esac
done
wait -n
