#!/usr/bin/env bash
# Starts the SMTP sink on 127.0.0.1:2525 in the background (messages as .eml files in
# CAMELOT_MAIL_DIR, default /tmp/camelot-mail). Returns once it answers.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mail=${CAMELOT_MAIL_DIR:-/tmp/camelot-mail}
mkdir -p "$mail"
if ! (echo >/dev/tcp/127.0.0.1/2525) 2>/dev/null; then
	dotnet build "$here/SmtpSink.csproj" -c Release -o "$mail.bin" >"$mail.build.log" 2>&1 || { cat "$mail.build.log"; exit 1; }
	nohup dotnet "$mail.bin/SmtpSink.dll" --port 2525 --folder "$mail" >"$mail.log" 2>&1 &
	for _ in $(seq 120); do (echo >/dev/tcp/127.0.0.1/2525) 2>/dev/null && break; sleep 0.5; done
fi
(echo >/dev/tcp/127.0.0.1/2525) 2>/dev/null || { cat "$mail.log"; exit 1; }
echo "SMTP sink ready on 127.0.0.1:2525, messages in $mail"
