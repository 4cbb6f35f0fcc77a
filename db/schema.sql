-- Tabele bazy SelroTro (koszyk sprzedazy). Nazwy kolumn jak w kodzie (dokmag_id, nr_magazynu, znacznik_mag, poz_id, ...).
-- Flagi tak/nie jako char(1) 'T'/'N' tam, gdzie kod czyta je jako tekst; pozostale jako boolean.
-- Identyfikatory "0 = brak" (kontrahent detaliczny, priorytet, trasa, ...) nie maja kluczy obcych.

-- ===== uzytkownicy, prawa, filie, magazyny =====
CREATE TABLE filia (
    filia_id            int PRIMARY KEY,
    skrot               varchar(20) NOT NULL,
    nazwa               varchar(100),
    obsluga_magazynowa  boolean NOT NULL DEFAULT false          -- ZWInne.CzyObslugaMagazynowa
);

CREATE TABLE uzytkownik (
    uzyt_id        int PRIMARY KEY,                             -- 1000 = integracja BaseLinker
    login          varchar(30) UNIQUE NOT NULL,                 -- appSetting "Uzytkownik"
    nazwisko_imie  varchar(80) NOT NULL,
    admin          boolean NOT NULL DEFAULT false,
    filia_id       int REFERENCES filia                         -- biezaca filia uzytkownika
);

CREATE TABLE uzytkownik_prawo (
    uzyt_id  int REFERENCES uzytkownik,
    kod      varchar(3) NOT NULL,                               -- RZE, ALL, PRS, SZK, ... (CLAkcja)
    PRIMARY KEY (uzyt_id, kod)
);

CREATE TABLE uzytkownik_filia (
    uzyt_id   int REFERENCES uzytkownik,
    filia_id  int REFERENCES filia,
    prawo     char(1) NOT NULL CHECK (prawo IN ('F', 'B', 'R')), -- 'F' = pelne prawo do sprzedazy
    PRIMARY KEY (uzyt_id, filia_id)
);

CREATE TABLE magazyn (
    nr_magazynu        int PRIMARY KEY,
    filia_id           int NOT NULL REFERENCES filia,
    nazwa              varchar(60) NOT NULL,
    aktywny            boolean NOT NULL DEFAULT true,
    glowny             boolean NOT NULL DEFAULT false,          -- ZwrocMagazynyNazwaGlowny, CLZamowienie.MagazynGlowny
    obsluga_terminali  boolean NOT NULL DEFAULT false           -- CLOgolne.ObslugaTerminaliMagazyn (lada)
);

-- ===== waluty, kursy, VAT, platnosci, priorytety =====
CREATE TABLE waluta (
    nr_waluty  int PRIMARY KEY,
    nazwa      varchar(10) NOT NULL
);

CREATE TABLE kurs_tabela (
    tabela_id  int PRIMARY KEY,
    data       date NOT NULL,
    aktualna   boolean NOT NULL DEFAULT false
);

CREATE TABLE kurs_eksportowy (
    tabela_id  int REFERENCES kurs_tabela,
    nr_waluty  int REFERENCES waluta,
    kurs       numeric(12,6) NOT NULL,                          -- PLN za 1 jednostke waluty
    PRIMARY KEY (tabela_id, nr_waluty)
);

CREATE TABLE stawka_vat (
    nr_stawki_vat  int PRIMARY KEY,
    stawka         numeric(5,2) NOT NULL
);

CREATE TABLE sposob_platnosci (
    nr_sposobu_platnosci  int PRIMARY KEY,                      -- 2 = pobranie, 3 = karta
    nazwa                 varchar(40) NOT NULL,
    aktualizacja_kasy     char(1) NOT NULL DEFAULT 'N'
);

CREATE TABLE priorytet_wz (
    priorytet_id  int PRIMARY KEY,                              -- 0 = brak (domyslny)
    nazwa         varchar(40) NOT NULL
);

-- ===== artykuly i stany =====
CREATE TABLE prefiks (
    prefiks        varchar(10) PRIMARY KEY,
    kontrola_ceny  char(1) NOT NULL DEFAULT 'T'                 -- 'N' = bez kontroli ceny minimalnej
);

CREATE TABLE grupa_rabatowa (
    grupa_id   int PRIMARY KEY,
    nazwa      varchar(60),
    rabat_min  numeric(5,2) NOT NULL DEFAULT -1,                -- -1 = bez ograniczenia
    rabat_max  numeric(5,2) NOT NULL DEFAULT -1
);

CREATE TABLE artykul (
    art_id             int PRIMARY KEY,
    prefiks            varchar(10) NOT NULL REFERENCES prefiks,
    indeks             varchar(40) NOT NULL,
    nazwa              varchar(50) NOT NULL,
    rodzaj             char(1) NOT NULL DEFAULT 'T',            -- 'K' regeneracja/kaucja, 'Z' zestaw, 'R' reklamowy, 'T' zwykly
    il_sprzedazna      numeric(12,2) NOT NULL DEFAULT 0,
    dostawca_id        int,                                     -- kontrahent (0/null = brak)
    kaucja             numeric(12,2) NOT NULL DEFAULT 0,
    cena_detaliczna    numeric(12,2) NOT NULL DEFAULT 0,        -- netto PLN
    nr_stawki_vat      int NOT NULL REFERENCES stawka_vat,
    marza_minimalna    numeric(5,2) NOT NULL DEFAULT 0,         -- % dla CenaMarzaMinimalna
    wyprzedaz          boolean NOT NULL DEFAULT false,
    tylko_faktura      boolean NOT NULL DEFAULT false,
    regeneracja_id     int REFERENCES artykul,                  -- artykul rodzaju 'K'
    id_zastepnika      int REFERENCES artykul,
    priorytetowy       boolean NOT NULL DEFAULT false,
    wysylka_kurier     char(1) NOT NULL DEFAULT 'T',            -- 'N' = nie wysylac kurierem
    art_katalog_id     int NOT NULL DEFAULT 0,                  -- katalog internetowy (0 = brak)
    znacznik_ee        boolean NOT NULL DEFAULT false,          -- znacznik EE
    grupa_rabatowa_id  int REFERENCES grupa_rabatowa,
    UNIQUE (prefiks, indeks)
);

CREATE TABLE artykul_kod_kreskowy (
    kod     varchar(40) PRIMARY KEY,
    art_id  int NOT NULL REFERENCES artykul
);

CREATE TABLE artykul_zamiennik (
    art_id             int REFERENCES artykul,
    art_id_zamiennika  int REFERENCES artykul,
    priorytetowy       boolean NOT NULL DEFAULT false,
    PRIMARY KEY (art_id, art_id_zamiennika)
);

CREATE TABLE zestaw_skladnik (
    art_id_zestawu     int REFERENCES artykul,
    art_id_skladnika   int REFERENCES artykul,
    ilosc              numeric(12,2) NOT NULL,
    PRIMARY KEY (art_id_zestawu, art_id_skladnika)
);

CREATE TABLE stan_magazynowy (
    art_id               int REFERENCES artykul,
    nr_magazynu          int REFERENCES magazyn,
    stan_calkowity       numeric(14,2) NOT NULL DEFAULT 0,
    stan_rezerwacji      numeric(14,2) NOT NULL DEFAULT 0,
    stan_wz              numeric(14,2) NOT NULL DEFAULT 0,      -- dostepne = calkowity - rezerwacji - wz
    cena_zakupu_srednia  numeric(12,4) NOT NULL DEFAULT 0,      -- PLN
    cena_zakupu_fifo     numeric(12,4) NOT NULL DEFAULT 0,      -- PLN
    lokalizacja          varchar(30),
    PRIMARY KEY (art_id, nr_magazynu)
);

CREATE TABLE artykul_lokalizacja (
    art_id       int REFERENCES artykul,
    nr_magazynu  int REFERENCES magazyn,
    lokalizacja  varchar(30),
    ilosc        numeric(14,2) NOT NULL DEFAULT 0,
    lada         boolean NOT NULL DEFAULT false,
    domyslna     boolean NOT NULL DEFAULT false,
    PRIMARY KEY (art_id, nr_magazynu, lokalizacja)
);

CREATE TABLE remanent_czesciowy (
    art_id       int REFERENCES artykul,
    nr_magazynu  int REFERENCES magazyn,
    aktywny      boolean NOT NULL DEFAULT true,
    PRIMARY KEY (art_id, nr_magazynu)
);

-- ===== kontrahenci, rabaty, trasy =====
CREATE TABLE kontrahent (
    kontr_id                    int PRIMARY KEY,
    skrot                       varchar(40) NOT NULL,
    fiks                        varchar(60),
    nip                         varchar(20),
    filia_id                    int REFERENCES filia,
    nr_waluty                   int NOT NULL REFERENCES waluta,
    dokument_sprzedazy          char(1) NOT NULL DEFAULT 'A',   -- F/G/A/N
    domyslny_dokument           char(1),                        -- F/G (dla 'A')
    wyliczanie_ujemnego_rabatu  varchar(1) NOT NULL DEFAULT 'Z',
    rodzaj_kraj                 varchar(1) NOT NULL DEFAULT 'K', -- 'K' kraj
    techniczny                  boolean NOT NULL DEFAULT false,
    usuniety                    boolean NOT NULL DEFAULT false,  -- NieIstnieje
    odblokowany                 boolean NOT NULL DEFAULT false,
    odblokowany_do              timestamp,                       -- OdblokowanyCzasowo
    odblokowany_gotowka         boolean NOT NULL DEFAULT false,
    limit_kredytowy             numeric(14,2),
    dni_przeterminowania_max    int,
    wz_do_blokady               char(1) NOT NULL DEFAULT 'T',
    blokada_sposobu_platnosci   char(1) NOT NULL DEFAULT 'N',
    nr_sposobu_platnosci        int REFERENCES sposob_platnosci,
    faktura_elektroniczna       char(1) NOT NULL DEFAULT 'N',
    tylko_dokument_sp           char(1) NOT NULL DEFAULT 'N',
    uwagi                       text NOT NULL DEFAULT '',
    uwagi_na_wz                 char(1) NOT NULL DEFAULT 'N',
    drukowanie_wz_zablokowane   boolean NOT NULL DEFAULT false,
    rodzaj_wydruku_wz           varchar(2),
    priorytet_id_wz             int NOT NULL DEFAULT 0,
    odbior_osobisty             boolean NOT NULL DEFAULT false,
    dostawa_kurier              boolean NOT NULL DEFAULT false,  -- SprawdzDostaweKurier
    motoprofit_segment          varchar(20),
    motoprofit_mnoznik          numeric(8,4),
    minimum_logistyczne         numeric(14,2)                    -- CheckLogisticsMinimum (null = brak)
);

CREATE TABLE kontrahent_zadluzenie (
    kontr_id              int PRIMARY KEY REFERENCES kontrahent,
    niesplacona_kwota     numeric(14,2) NOT NULL DEFAULT 0,
    przeterminowanie_dni  int NOT NULL DEFAULT 0,
    niepotwierdzone       int NOT NULL DEFAULT 0,
    kwota_wz              numeric(14,2) NOT NULL DEFAULT 0
);

CREATE TABLE kontrahent_procedury_vat (
    kontr_id  int PRIMARY KEY REFERENCES kontrahent,
    ee        char(1) NOT NULL DEFAULT 'N'
);

CREATE TABLE kontrahent_rabat (
    kontr_id  int REFERENCES kontrahent,
    prefiks   varchar(10) REFERENCES prefiks,
    rabat     numeric(5,2) NOT NULL,
    PRIMARY KEY (kontr_id, prefiks)
);

CREATE TABLE profil_rabatowy (
    profil_id  int PRIMARY KEY,
    nazwa      varchar(60) NOT NULL,
    w_koszyku  boolean NOT NULL DEFAULT true
);

CREATE TABLE profil_rabatowy_rabat (
    profil_id  int REFERENCES profil_rabatowy,
    prefiks    varchar(10) REFERENCES prefiks,
    rabat      numeric(5,2) NOT NULL,
    PRIMARY KEY (profil_id, prefiks)
);

CREATE TABLE trasa (
    trasa_id  int PRIMARY KEY,
    nazwa     varchar(60) NOT NULL
);

CREATE TABLE dostawa (
    dostawa_id       int PRIMARY KEY,
    nazwa            varchar(60) NOT NULL,
    dzien_tygodnia   smallint,                                  -- 1 = poniedzialek ... 7 = niedziela
    godzina_wyjazdu  time
);

-- Trasy kontrahenta: jedna dostawa moze przychodzic kilkoma trasami
CREATE TABLE kontrahent_dostawa (
    kontr_id    int REFERENCES kontrahent,
    trasa_id    int REFERENCES trasa,
    dostawa_id  int REFERENCES dostawa,
    PRIMARY KEY (kontr_id, trasa_id, dostawa_id)
);

-- ===== dokumenty magazynowe: RZ (X), oczekujace (O), WZ (W), PZ (P) =====
CREATE TABLE dokument_mag (
    dokmag_id               serial PRIMARY KEY,
    typ                     char(1) NOT NULL,
    numer                   varchar(30),
    data_utworzenia         timestamp NOT NULL DEFAULT now(),
    filia_id                int NOT NULL REFERENCES filia,
    nr_magazynu             int NOT NULL REFERENCES magazyn,
    kontr_id                int NOT NULL DEFAULT 0,            -- 0 = klient detaliczny
    nr_waluty               int NOT NULL REFERENCES waluta,
    kurs                    numeric(12,6) NOT NULL DEFAULT 1,
    tabela_kursu_id         int,
    uzyt_id                 int,                                -- sprzedawca
    skonto                  numeric(5,2) NOT NULL DEFAULT 0,
    uwagi                   varchar(200) NOT NULL DEFAULT '',
    drukowanie_uwag         char(1) NOT NULL DEFAULT 'N',
    zbiorcze_wydanie        char(1) NOT NULL DEFAULT 'N',       -- wydanie magazynowe
    znacznik_mag            int NOT NULL DEFAULT 0,             -- MagKoszykZnacznik: 1 odbiorOsobisty, 2 wSpecjalna
    rsp_typ                 char(1),
    uwagi_dla_magazynu      char(1) NOT NULL DEFAULT 'N',
    wydruk_technologiczny   char(1) NOT NULL DEFAULT 'N',
    priorytet_id            int NOT NULL DEFAULT 0,
    linia_dostawy           varchar(60),                        -- nazwa trasy
    dostawa_id              int NOT NULL DEFAULT 0,
    trasa_id                int NOT NULL DEFAULT 0,
    data_wysylki_planowana  timestamp,
    reklamowa               boolean NOT NULL DEFAULT false,
    external_id             varchar(40),                        -- id zamowienia BaseLinker
    dokmag_id_zrodla        int REFERENCES dokument_mag,        -- WZ -> RZ, RZ po rozdzieleniu -> RZ
    edycja_uzyt_id          int,                                -- blokada edycji
    edycja_sesja            varchar(60),
    rodzaj_wydruku_wz       varchar(2),
    liczba_wydrukow         int NOT NULL DEFAULT 0
);

CREATE TABLE pozycja (
    poz_id               serial PRIMARY KEY,
    dokmag_id            int NOT NULL REFERENCES dokument_mag,
    art_id               int NOT NULL REFERENCES artykul,
    ilosc                numeric(12,2) NOT NULL,
    cena                 numeric(12,4) NOT NULL DEFAULT 0,      -- netto w walucie dokumentu
    cena_pln             numeric(12,4) NOT NULL DEFAULT 0,
    rabat_procentowy     numeric(6,2) NOT NULL DEFAULT 0,       -- dodatni
    docelowo             char(1) NOT NULL DEFAULT 'N',          -- F/G/N/5
    zmieniona_nazwa      varchar(50) NOT NULL DEFAULT '',
    nr_stawki_vat        int NOT NULL DEFAULT 0,                -- 0 = stawka artykulu
    sztywna_cena         char(1) NOT NULL DEFAULT 'N',
    uwagi                varchar(200) NOT NULL DEFAULT '',
    znacznik             int NOT NULL DEFAULT 0,                -- MagKoszykPozycjaZnacznik: 1 lada, 2 oferta, 4 promocja
    reg_id               int REFERENCES pozycja,                -- pozycja regeneracji
    poz_id_pz            int REFERENCES pozycja,                -- pozycja dostawy (PZ)
    id_powiazanej        int REFERENCES dokument_mag,           -- nie null = pozycja oczekujaca koszyka
    poz_id_zestawu       int REFERENCES pozycja,                -- skladnik zestawu -> pozycja zestawu
    marza_wz             numeric(8,2),
    cena_zakupu          numeric(12,4),
    cena_bez_wyprzedazy  numeric(12,4),
    nr_przekierowanego   varchar(30),
    uzyt_id              int NOT NULL DEFAULT 0,
    data_modyfikacji     timestamp NOT NULL DEFAULT now(),
    doksp_id             int,
    motoprofit_segment   varchar(20),
    motoprofit_mnoznik   numeric(8,4)
);
CREATE INDEX ON pozycja (dokmag_id);
CREATE INDEX ON pozycja (id_powiazanej);

CREATE TABLE sprzedaz_utracona (
    id           serial PRIMARY KEY,
    art_id       int NOT NULL REFERENCES artykul,
    kontr_id     int NOT NULL DEFAULT 0,
    nr_magazynu  int NOT NULL,
    filia_id     int NOT NULL,
    ilosc        numeric(12,2) NOT NULL,
    uzyt_id      int,
    dokmag_id    int,
    data         timestamp NOT NULL DEFAULT now()
);

CREATE TABLE zaliczka (
    id        serial PRIMARY KEY,
    poz_id    int NOT NULL REFERENCES pozycja ON DELETE CASCADE,
    uzyt_id   int,
    art_id    int,
    kontr_id  int,
    wartosc   numeric(12,2) NOT NULL,
    data      timestamp NOT NULL DEFAULT now()
);

CREATE TABLE dokument_html (
    dokmag_id  int REFERENCES dokument_mag,
    rodzaj     char(1),
    html       text,
    PRIMARY KEY (dokmag_id, rodzaj)
);

-- ===== dokumenty sprzedazy: faktura (F), paragon (G) =====
CREATE TABLE dokument_sp (
    doksp_id               serial PRIMARY KEY,
    typ                    char(1) NOT NULL,
    status                 char(1) NOT NULL DEFAULT 'P',        -- P = przygotowanie, W = wystawiony
    numer                  varchar(30),
    kontr_id               int NOT NULL DEFAULT 0,
    nr_waluty              int NOT NULL REFERENCES waluta,
    skonto                 numeric(5,2) NOT NULL DEFAULT 0,
    nr_sposobu_platnosci   int REFERENCES sposob_platnosci,
    termin_platnosci       date,
    faktura_elektroniczna  char(1) NOT NULL DEFAULT 'N',
    uwagi                  varchar(200),
    drukowanie_uwag        char(1) NOT NULL DEFAULT 'N',
    nr_faktora             int NOT NULL DEFAULT 0,
    filia_id               int NOT NULL REFERENCES filia,
    adnotacje              text,
    data_transakcji        date,
    data_wprowadzenia      timestamp NOT NULL DEFAULT now(),
    numer_przewozowy       varchar(40),
    sposob_podsumowania    int
);
ALTER TABLE pozycja ADD FOREIGN KEY (doksp_id) REFERENCES dokument_sp;

CREATE TABLE dokument_sp_dod_platnosc (
    doksp_id              int REFERENCES dokument_sp,
    nr_sposobu_platnosci  int REFERENCES sposob_platnosci,
    wartosc               numeric(12,2) NOT NULL,
    PRIMARY KEY (doksp_id, nr_sposobu_platnosci)
);

CREATE TABLE kod_gtu (
    gtu_id  int PRIMARY KEY,
    kod     varchar(10) UNIQUE NOT NULL,
    nazwa   varchar(100)
);

CREATE TABLE dokument_sp_gtu (
    doksp_id  int REFERENCES dokument_sp,
    gtu_id    int REFERENCES kod_gtu,
    typ       char(1) NOT NULL DEFAULT 'F',
    uzyt_id   int,
    PRIMARY KEY (doksp_id, gtu_id)
);

-- ===== zamowienia do dostawcow (z pozycji oczekujacych) =====
CREATE TABLE zamowienie (
    zam_id       serial PRIMARY KEY,
    numer        varchar(30) NOT NULL,
    kontr_id     int NOT NULL DEFAULT 0,
    nr_magazynu  int REFERENCES magazyn,
    uzyt_id      int,
    data         timestamp NOT NULL DEFAULT now()
);

CREATE TABLE zamowienie_pozycja (
    id             serial PRIMARY KEY,
    zam_id         int NOT NULL REFERENCES zamowienie ON DELETE CASCADE,
    art_id         int NOT NULL REFERENCES artykul,
    ilosc          numeric(12,2) NOT NULL,
    cena           numeric(12,4),
    status         char(1) NOT NULL DEFAULT 'A',
    uwagi          text NOT NULL DEFAULT '',
    poz_id_zrodla  int,
    il_sprzedazna  numeric(12,2)
);

-- ===== teksty, parametry, numeracja =====
CREATE TABLE komunikat (
    nr     int PRIMARY KEY,
    tekst  text NOT NULL
);

CREATE TABLE parametr (
    klucz    varchar(60) PRIMARY KEY,                           -- CLOgolne.*, CENNIKI, priorytet_sprzedazy, KatalogAdres
    wartosc  text
);

-- Ostatni numer dokumentu danego rodzaju (RZ, WZ, FA, PG, PF = proforma, ZD = zamowienie do dostawcy, ZO = oczekujace)
CREATE TABLE numeracja (
    typ      varchar(4) PRIMARY KEY,
    ostatni  int NOT NULL DEFAULT 0
);

-- ===== faktury proforma (z zaznaczonych pozycji koszyka, FmProforma) =====
CREATE TABLE IF NOT EXISTS proforma (
    proforma_id     serial PRIMARY KEY,
    numer           varchar(30) NOT NULL,
    kontr_id        int NOT NULL,
    nr_waluty       int,
    nr_magazynu     int,
    uzyt_id         int,
    uwagi           varchar(200) NOT NULL DEFAULT '',
    wartosc_netto   numeric(14,2) NOT NULL,
    wartosc_brutto  numeric(14,2) NOT NULL,
    data            timestamp NOT NULL DEFAULT now()
);

CREATE TABLE IF NOT EXISTS proforma_pozycja (
    id              serial PRIMARY KEY,
    proforma_id     int NOT NULL REFERENCES proforma ON DELETE CASCADE,
    art_id          int NOT NULL REFERENCES artykul,
    nazwa           varchar(50) NOT NULL,
    ilosc           numeric(12,2) NOT NULL,
    cena            numeric(12,2) NOT NULL,
    rabat           numeric(5,2) NOT NULL DEFAULT 0,
    wartosc_netto   numeric(14,2) NOT NULL,
    wartosc_brutto  numeric(14,2) NOT NULL
);

-- ===== dokumenty: wystawianie, fiskalizacja, rodzaje wydruku WZ =====
ALTER TABLE dokument_sp ADD COLUMN IF NOT EXISTS do_zaplaty char(1) NOT NULL DEFAULT 'N';      -- 'T' = wystawiony "do zaplaty"
ALTER TABLE dokument_sp ADD COLUMN IF NOT EXISTS fiskalizowany boolean NOT NULL DEFAULT false;
CREATE TABLE IF NOT EXISTS rodzaj_wydruku_wz (
    kod    varchar(2) PRIMARY KEY,                                  -- kontrahent.rodzaj_wydruku_wz, dokument_mag.rodzaj_wydruku_wz
    nazwa  varchar(60) NOT NULL
);
-- Znak "specjalna" pozycji oczekujacej (ZWSprzedaz.PrzypiszUwagiDoOczekujacych)
ALTER TABLE pozycja ADD COLUMN IF NOT EXISTS specjalna boolean NOT NULL DEFAULT false;
