#!/usr/bin/env bash
# 安装编译、运行和测试所需的 Debian 软件包（以 root 运行，或由 sudo 代为执行）。
# .NET SDK（dotnet）须已在 PATH 中。
set -eu
sudo=""
[ "$(id -u)" = 0 ] || sudo=sudo
$sudo apt-get update -q
$sudo env DEBIAN_FRONTEND=noninteractive apt-get install -y -q \
    mono-devel mono-fastcgi-server4 nginx-light libmono-sqlite4.0-cil libgdiplus sqlite3 curl
