#!/usr/bin/env bash
# 启动 CALRELIO 网站：nginx 在 127.0.0.1:端口 上，.aspx/.ashx/.axd 交给 Mono 的 fastcgi-mono-server4，其余为静态文件。
# 用法：./start.sh [端口]        端口默认 8080（也可用环境变量 PORT）；Ctrl-C 或 TERM 停止它启动的进程。
# CALRELIO_SITE 可指向网站根目录的另一份拷贝（默认 002_CALRELIOWeb/src）。
set -eu
repo=$(cd "$(dirname "$0")" && pwd)
port=${1:-${PORT:-8080}}
site=$(cd "${CALRELIO_SITE:-$repo/002_CALRELIOWeb/src}" && pwd)

# 需要时先编译，数据库不存在时按 schema.sql 建库
[ -f "$site/bin/CALRELIO.Web.dll" ] || dotnet build "$repo/002_CALRELIOWeb/CALRELIO.Web.csproj"
[ -f "$site/App_Data/calrelio.db" ] || sqlite3 "$site/App_Data/calrelio.db" < "$site/App_Data/schema.sql"

run=$(mktemp -d /tmp/calrelio-run.XXXXXX)
cat > "$run/nginx.conf" <<CONF
daemon off;
user $(id -un);
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    include /etc/nginx/mime.types;
    charset utf-8;
    access_log off;
    client_max_body_size 4m;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index default.aspx;
        location ~* ^/(bin|obj|App_Data)/ { return 404; }
        location ~* \.(config|cs|asax)$ { return 404; }
        location ~* \.(aspx|ashx|axd)$ {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$run/fcgi.sock;
        }
    }
}
CONF

pids=""
stop() {
    trap - EXIT INT TERM
    [ -z "$pids" ] || kill $pids 2>/dev/null || true
    wait 2>/dev/null || true
    rm -rf "$run"
}
trap stop EXIT
trap 'exit 0' INT TERM

MONO_IOMAP=all fastcgi-mono-server4 --applications=/:"$site" --socket=unix:"$run/fcgi.sock" > "$run/mono.log" 2>&1 &
pids="$!"
nginx -c "$run/nginx.conf" -p "$run" -e "$run/error.log" &
pids="$pids $!"

for i in $(seq 1 100); do
    [ -S "$run/fcgi.sock" ] && curl -s -o /dev/null "http://127.0.0.1:$port/" && break
    sleep 0.2
done
echo "CALRELIO 已启动：http://127.0.0.1:$port/   后台：http://127.0.0.1:$port/Admin/Login.aspx   （Ctrl-C 停止）"
wait
