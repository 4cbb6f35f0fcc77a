# Wspolne przygotowanie dla ./test.sh i ./start.sh (wczytywane przez "source"):
# pakiety Debiana, dotnet, PostgreSQL 15 na 127.0.0.1:5432, rola selrotro i funkcja utworz_baze.

KATALOG="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
JAKO_ROOT=""
[ "$(id -u)" -eq 0 ] || JAKO_ROOT="sudo"

# Pakiety Debiana (apt-get update tylko gdy czegos brakuje)
BRAKUJACE=()
for pakiet in mono-devel libmono-system-windows-forms4.0-cil xvfb xauth xclip postgresql; do
    dpkg-query -W -f='${Status}' "$pakiet" 2>/dev/null | grep -q "install ok installed" || BRAKUJACE+=("$pakiet")
done
if [ ${#BRAKUJACE[@]} -gt 0 ]; then
    echo "Instaluje: ${BRAKUJACE[*]}"
    $JAKO_ROOT apt-get update
    $JAKO_ROOT env DEBIAN_FRONTEND=noninteractive apt-get install -y "${BRAKUJACE[@]}"
fi

# dotnet SDK
if ! command -v dotnet >/dev/null; then
    for d in "$HOME/.dotnet" /usr/share/dotnet /usr/lib/dotnet; do
        [ -x "$d/dotnet" ] && export PATH="$d:$PATH" && break
    done
fi
command -v dotnet >/dev/null || { echo "Brak dotnet SDK w PATH" >&2; exit 1; }
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

# PostgreSQL 15
if ! pg_isready -q -h 127.0.0.1 -p 5432; then
    $JAKO_ROOT pg_ctlcluster 15 main start 2>/dev/null || $JAKO_ROOT service postgresql start
    for _ in $(seq 30); do
        pg_isready -q -h 127.0.0.1 -p 5432 && break
        sleep 1
    done
fi
pg_isready -q -h 127.0.0.1 -p 5432 || { echo "PostgreSQL nie odpowiada na 127.0.0.1:5432" >&2; exit 1; }

jako_postgres() {
    if [ "$(id -u)" -eq 0 ]; then runuser -u postgres -- "$@"; else sudo -u postgres "$@"; fi
}

if [ "$(cd / && jako_postgres psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'selrotro'")" != "1" ]; then
    (cd / && jako_postgres psql -v ON_ERROR_STOP=1 -qc "CREATE ROLE selrotro LOGIN PASSWORD 'selrotro' CREATEDB")
fi

export PGHOST=127.0.0.1 PGPORT=5432 PGUSER=selrotro PGPASSWORD=selrotro PGOPTIONS="-c client_min_messages=warning"

baza_istnieje() {
    [ "$(psql -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = '$1'")" = "1" ]
}

# Tworzy od nowa baze $1 z db/schema.sql i db/dane.sql
utworz_baze() {
    psql -d postgres -v ON_ERROR_STOP=1 -qc "DROP DATABASE IF EXISTS \"$1\" WITH (FORCE)"
    psql -d postgres -v ON_ERROR_STOP=1 -qc "CREATE DATABASE \"$1\" ENCODING 'UTF8' TEMPLATE template0"
    psql -d "$1" -v ON_ERROR_STOP=1 -q -f "$KATALOG/db/schema.sql" -f "$KATALOG/db/dane.sql" >/dev/null
    echo "Baza $1 utworzona"
}
