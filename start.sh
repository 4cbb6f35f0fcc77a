#!/bin/bash
# Uruchomienie programu: pakiety, PostgreSQL, baza selrotro z db/ (gdy jej nie ma), budowanie, start koszyka
# Uzycie: ./start.sh [id rezerwacji]
set -euo pipefail
cd "$(dirname "$0")"
source db/przygotuj.sh

baza_istnieje selrotro || utworz_baze selrotro
dotnet build src/SelroTro.csproj

if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono src/bin/Debug/net48/SelroTro.exe "$@"
fi
exec mono src/bin/Debug/net48/SelroTro.exe "$@"
