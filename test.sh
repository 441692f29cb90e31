#!/usr/bin/env bash
# ビルドしてテストを実行します. WinForms のテストには X ディスプレイが要るので Xvfb の上で動かします.
# 最後に "N passed, N failed" の行を出します.
set -u
cd "$(dirname "$0")"
dotnet build BpDownloader.slnx -nologo -v q || exit 1
# 設定ファイルや中断ファイルは一時フォルダ(ApplicationData)に作ります.
export XDG_CONFIG_HOME="$(mktemp -d)"
export MONO_IOMAP=all
log="$(mktemp)"
# Mono はまれに Xvfb のディスプレイを開けない (Could not open display) ので, その時だけもう一度実行します.
for attempt in 1 2; do
  xvfb-run -a dotnet test tests/BpDownloader.Tests --no-build -nologo 2>&1 | tee "$log"
  status=${PIPESTATUS[0]}
  grep -q "Could not open display" "$log" || break
done
summary=$(grep -E 'Failed: +[0-9]+, Passed: +[0-9]+' "$log" | tail -1)
failed=$(echo "$summary" | sed -E 's/.*Failed: +([0-9]+).*/\1/')
passed=$(echo "$summary" | sed -E 's/.*Passed: +([0-9]+).*/\1/')
if [ -z "$summary" ]; then passed=0; failed=1; fi
echo "${passed} passed, ${failed} failed"
[ "$status" -eq 0 ] && [ "$failed" -eq 0 ]
