#!/bin/bash
# Testy: pakiety, PostgreSQL, swieza baza testowa z db/, budowanie, xunit pod Xvfb
set -euo pipefail
cd "$(dirname "$0")"
source db/przygotuj.sh

BAZA="${SELROTRO_TEST_DB:-selrotro_test}"
utworz_baze "$BAZA"

dotnet build tests/SelroTro.Tests/SelroTro.Tests.csproj
WYNIK=tests/SelroTro.Tests/bin/Debug/net48
# nazwa bazy zawsze z SELROTRO_TEST_DB (build nie nadpisuje juz skopiowanego configu)
sed -i "s/Database=[^;\"]*/Database=$BAZA/" "$WYNIK/SelroTro.Tests.dll.config"

XUNIT="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
LOG="$(mktemp)"
# ustawienia lokalne i wydruki testow w katalogu tymczasowym, nie u uzytkownika; katalog domowy
# z Pulpitem, od ktorego okna plikow Mono zaczynaja (bez niego pokazuja komunikat o braku katalogu)
export XDG_CONFIG_HOME="$(mktemp -d)"
DOM_TESTOW="$(mktemp -d)"
mkdir -p "$DOM_TESTOW/Desktop"
KOD=0
HOME="$DOM_TESTOW" xvfb-run -a mono "$XUNIT" "$WYNIK/SelroTro.Tests.dll" -parallel none 2>&1 | tee "$LOG" || KOD=$?

SUMA="$(grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$LOG" | tail -1 || true)"
rm -f "$LOG"
if [ -z "$SUMA" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
read -r RAZEM BLEDY NIEUDANE POMINIETE <<< "$(echo "$SUMA" | grep -oE '[0-9]+' | tr '\n' ' ')"
NIEUDANE=$((NIEUDANE + BLEDY))
echo "$((RAZEM - NIEUDANE - POMINIETE)) passed, $NIEUDANE failed"
[ "$KOD" -eq 0 ] && [ "$NIEUDANE" -eq 0 ]
