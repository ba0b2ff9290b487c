#!/usr/bin/env bash
# Starts the vault stand-in on 127.0.0.1:5599 and the Outlook stand-in with the add-in loaded:
# on the user's display, or under Xvfb when there is none. Closing Outlook stops both.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build -c Release -nologo -v:q stubs/Vault/Vault.csproj
dotnet build -c Release -nologo -v:q stubs/Outlook/Outlook.csproj
mono stubs/Vault/bin/Release/Vault.exe --port 5599 &
vault=$!
trap 'kill $vault' EXIT
if [ -n "${DISPLAY:-}" ]; then
    mono stubs/Outlook/bin/Release/Outlook.exe
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono stubs/Outlook/bin/Release/Outlook.exe
fi
