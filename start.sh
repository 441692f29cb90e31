#!/usr/bin/env bash
# プログラムを起動します: ./start.sh [download | upload <フォルダ>]
# スタンドインの文書サーバーを (動いていなければ) 起動し, クライアントの setting.ini をそのサーバーに向け,
# 今のディスプレイ ($DISPLAY) にプログラムを出します. プログラムが終わると, ここで起動したサーバーを止めます.
set -u
cd "$(dirname "$0")"
root=$(pwd)
port=${BP_SERVER_PORT:-18080}
dotnet build BpDownloader.slnx -nologo -v q >/dev/null || { echo "ビルドに失敗しました" >&2; exit 1; }

server_pid=""
if ! (exec 3<>"/dev/tcp/localhost/$port") 2>/dev/null; then
  mono stubs/Server/bin/Debug/net48/DocumentServerStub.exe "$port" </dev/null >/tmp/bp-server-$port.log 2>&1 &
  server_pid=$!
  for i in $(seq 50); do (exec 3<>"/dev/tcp/localhost/$port") 2>/dev/null && break; sleep 0.2; done
fi
trap '[ -n "$server_pid" ] && kill "$server_pid" 2>/dev/null' EXIT

# setting.ini の [section] key=value を書き換えます (なければ追加します).
ini="${XDG_CONFIG_HOME:-$HOME/.config}/KTS/bpダウンローダー/setting.ini"
mkdir -p "$(dirname "$ini")"
touch "$ini"
ini_set() {
  awk -v s="[$1]" -v k="$2" -v v="$3" '
    function put() { print k "=" v; done = 1 }
    $0 == s { print; insec = 1; next }
    /^\[/ { if (insec && !done) put(); insec = 0 }
    insec && index($0, k "=") == 1 { if (!done) put(); next }
    { print }
    END { if (!done) { if (!insec) print s; put() } }' "$ini" > "$ini.tmp" && mv "$ini.tmp" "$ini"
}
ini_set Server Protocol http
ini_set Server HostName localhost
ini_set Server Port "$port"
ini_set Server ServerDirectory ""
ini_set Proxy UseProxyAutoDiscovery false
ini_set Proxy ProxyAddress ""

export MONO_IOMAP=all
export PATH="$root/stubs/bin:$PATH"
mono src/bin/Debug/net48/BpDownloader.exe "$@"
