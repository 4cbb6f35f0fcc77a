-- Dane startowe bazy SelroTro: jedna filia z dwoma magazynami, zalogowany sprzedawca ze wszystkimi prawami,
-- uzytkownik bez praw, artykuly kazdego rodzaju, stany, kontrahenci, slowniki, parametry i teksty komunikatow.

-- ===== filia, magazyny, uzytkownicy =====
INSERT INTO filia (filia_id, skrot, nazwa, obsluga_magazynowa) VALUES
    (1, 'CEN', 'Centrala', true);

INSERT INTO magazyn (nr_magazynu, filia_id, nazwa, aktywny, glowny, obsluga_terminali) VALUES
    (1, 1, 'Magazyn główny', true, true, true),
    (2, 1, 'Magazyn 2', true, false, false);

INSERT INTO uzytkownik (uzyt_id, login, nazwisko_imie, admin, filia_id) VALUES
    (1, 'sprzedawca', 'Kowalski Jan', true, 1),
    (2, 'bezpraw', 'Nowak Anna', false, 1),
    (1000, 'baselinker', 'BaseLinker', false, 1);

INSERT INTO uzytkownik_prawo (uzyt_id, kod)
SELECT 1, kod FROM unnest(ARRAY['RZE', 'ALL', 'PRS', 'SZK', 'SWD', 'WZR', 'KAW', 'PRC', 'PMG', 'RZC',
                                'SCZ', 'SMM', 'GWP', 'PRK', 'WZT', 'SPM', 'SPK']) AS kod;

INSERT INTO uzytkownik_filia (uzyt_id, filia_id, prawo) VALUES
    (1, 1, 'F'),
    (2, 1, 'F'),
    (1000, 1, 'F');

-- ===== waluty, kursy, VAT, platnosci, priorytety =====
INSERT INTO waluta (nr_waluty, nazwa) VALUES
    (1, 'PLN'),
    (2, 'EUR');

INSERT INTO kurs_tabela (tabela_id, data, aktualna) VALUES
    (1, current_date, true);

INSERT INTO kurs_eksportowy (tabela_id, nr_waluty, kurs) VALUES
    (1, 1, 1),
    (1, 2, 4.30);

INSERT INTO stawka_vat (nr_stawki_vat, stawka) VALUES
    (1, 23),
    (2, 8),
    (3, 5),
    (4, 0);

INSERT INTO sposob_platnosci (nr_sposobu_platnosci, nazwa, aktualizacja_kasy) VALUES
    (1, 'gotówka', 'T'),
    (2, 'pobranie', 'N'),
    (3, 'karta', 'N'),
    (4, 'przelew', 'N');

INSERT INTO priorytet_wz (priorytet_id, nazwa) VALUES
    (0, 'brak'),
    (1, 'pilne'),
    (2, 'ekspres');

-- ===== artykuly =====
INSERT INTO prefiks (prefiks, kontrola_ceny) VALUES
    ('BOS', 'T'),
    ('NGK', 'N'),
    ('REG', 'T'),
    ('INN', 'T');

INSERT INTO grupa_rabatowa (grupa_id, nazwa, rabat_min, rabat_max) VALUES
    (1, 'Filtry', 0, 15),
    (2, 'Bez ograniczeń', -1, -1);

-- 5 = kaucja (rodzaj K) za alternator 4; 6 = zestaw (Z) z 1 i 2; 7 = reklamowy (R); 8 ma zastepnika 9 i malo na stanie;
-- 10 ma kod kreskowy; 11 na wyprzedazy; 12 tylko na fakture; 13 ze znacznikiem EE; 14 bez stanu; 2 ma zamiennik priorytetowy 15
INSERT INTO artykul (art_id, prefiks, indeks, nazwa, rodzaj, il_sprzedazna, dostawca_id, kaucja, cena_detaliczna, nr_stawki_vat,
                     marza_minimalna, wyprzedaz, tylko_faktura, regeneracja_id, id_zastepnika, priorytetowy, wysylka_kurier,
                     art_katalog_id, znacznik_ee, grupa_rabatowa_id) VALUES
    (5,  'REG', 'KAUCJA-ALT',  'Kaucja za alternator',          'K', 1, 101, 150, 150.00, 1, 0,  false, false, NULL, NULL, false, 'T', 0,    false, NULL),
    (1,  'BOS', '0986452041',  'Filtr oleju',                   'T', 1, 101, 0,   40.00,  1, 10, false, false, NULL, NULL, false, 'T', 5001, false, 1),
    (2,  'BOS', '1457433589',  'Filtr powietrza',               'T', 1, 101, 0,   60.00,  1, 10, false, false, NULL, NULL, false, 'T', 5002, false, 1),
    (3,  'NGK', 'BKR6E',       'Świeca zapłonowa',              'T', 4, 102, 0,   12.50,  1, 10, false, false, NULL, NULL, false, 'T', 0,    false, 2),
    (4,  'BOS', '0986041510',  'Alternator regenerowany',       'T', 1, 101, 0,   800.00, 1, 15, false, false, 5,    NULL, false, 'N', 5004, false, 2),
    (6,  'INN', 'ZESTAW-01',   'Zestaw filtrów',                'Z', 1, 101, 0,   90.00,  1, 10, false, false, NULL, NULL, false, 'T', 0,    false, NULL),
    (7,  'INN', 'REKLAMA-01',  'Kalendarz reklamowy',           'R', 1, NULL, 0,  5.00,   1, 0,  false, false, NULL, NULL, false, 'T', 0,    false, NULL),
    (9,  'BOS', '1987946420',  'Pompa wody',                    'T', 1, 101, 0,   220.00, 1, 10, false, false, NULL, NULL, false, 'T', 0,    false, 2),
    (8,  'BOS', '1987946400',  'Pompa wody (wycofana)',         'T', 1, 101, 0,   210.00, 1, 10, false, false, NULL, 9,    false, 'T', 0,    false, 2),
    (10, 'BOS', '0986494034',  'Klocki hamulcowe',              'T', 1, 101, 0,   130.00, 1, 10, false, false, NULL, NULL, false, 'T', 0,    false, 2),
    (11, 'NGK', 'RC-FD02',     'Przewody zapłonowe',            'T', 1, 102, 0,   95.00,  1, 10, true,  false, NULL, NULL, false, 'T', 0,    false, 2),
    (12, 'BOS', '0092S50070',  'Akumulator 74Ah',               'T', 1, 101, 0,   420.00, 1, 10, false, true,  NULL, NULL, false, 'T', 0,    false, 2),
    (13, 'BOS', '018D012345',  'Prostownik elektroniczny',      'T', 1, 101, 0,   310.00, 1, 10, false, false, NULL, NULL, false, 'T', 0,    true,  2),
    (14, 'BOS', '1987947605',  'Pasek klinowy',                 'T', 1, 101, 0,   45.00,  1, 10, false, false, NULL, NULL, false, 'T', 0,    false, 2),
    (15, 'BOS', 'F026400287',  'Filtr powietrza premium',       'T', 1, 101, 0,   75.00,  1, 10, false, false, NULL, NULL, true,  'T', 0,    false, 1);

INSERT INTO artykul_kod_kreskowy (kod, art_id) VALUES
    ('5901234123457', 10),
    ('5901234123464', 3);

INSERT INTO artykul_zamiennik (art_id, art_id_zamiennika, priorytetowy) VALUES
    (2, 15, true);

INSERT INTO zestaw_skladnik (art_id_zestawu, art_id_skladnika, ilosc) VALUES
    (6, 1, 1),
    (6, 2, 1);

INSERT INTO stan_magazynowy (art_id, nr_magazynu, stan_calkowity, stan_rezerwacji, stan_wz, cena_zakupu_srednia, cena_zakupu_fifo, lokalizacja) VALUES
    (1,  1, 100, 0, 0, 26.00,  25.00,  'A-01-01'),
    (1,  2, 20,  0, 0, 26.00,  25.00,  'B-01-01'),
    (2,  1, 50,  0, 0, 39.00,  38.00,  'A-01-02'),
    (2,  2, 10,  0, 0, 39.00,  38.00,  'B-01-02'),
    (3,  1, 200, 0, 0, 7.20,   7.00,   'A-02-01'),
    (3,  2, 40,  0, 0, 7.20,   7.00,   'B-02-01'),
    (4,  1, 5,   0, 0, 520.00, 500.00, 'C-01-01'),
    (5,  1, 20,  0, 0, 0,      0,      'C-01-02'),
    (6,  1, 10,  0, 0, 64.00,  63.00,  'A-01-03'),
    (7,  1, 500, 0, 0, 1.50,   1.50,   'R-01-01'),
    (8,  1, 2,   0, 0, 140.00, 140.00, 'D-01-01'),
    (8,  2, 0,   0, 0, 140.00, 140.00, NULL),
    (9,  1, 15,  0, 0, 150.00, 148.00, 'D-01-02'),
    (9,  2, 5,   0, 0, 150.00, 148.00, 'B-03-01'),
    (10, 1, 30,  0, 0, 85.00,  84.00,  'E-01-01'),
    (11, 1, 12,  0, 0, 70.00,  70.00,  'A-02-02'),
    (12, 1, 8,   0, 0, 300.00, 295.00, 'F-01-01'),
    (13, 1, 6,   0, 0, 220.00, 215.00, 'F-01-02'),
    (14, 1, 0,   0, 0, 28.00,  28.00,  'E-01-02'),
    (14, 2, 0,   0, 0, 28.00,  28.00,  NULL),
    (15, 1, 25,  0, 0, 48.00,  47.00,  'A-01-04');

-- artykul 1 w magazynie 1 ma dwie lokalizacje, w tym lade (nie domyslna)
INSERT INTO artykul_lokalizacja (art_id, nr_magazynu, lokalizacja, ilosc, lada, domyslna) VALUES
    (1, 1, 'A-01-01', 80, false, true),
    (1, 1, 'LADA',    20, true,  false),
    (2, 1, 'A-01-02', 50, false, true);

-- ===== kontrahenci =====
INSERT INTO kontrahent (kontr_id, skrot, fiks, nip, filia_id, nr_waluty, dokument_sprzedazy, domyslny_dokument, rodzaj_kraj,
                        techniczny, odblokowany, limit_kredytowy, dni_przeterminowania_max, nr_sposobu_platnosci, uwagi,
                        uwagi_na_wz, priorytet_id_wz) VALUES
    (1,   'AUTO-MAX',     'Auto-Max Sp. z o.o., Kraków',          NULL,         1, 1, 'A', 'F', 'K', false, true,  20000, 30, 4, '', 'N', 0),
    (2,   'ZABLOKOWANY',  'Warsztat Zablokowany, Tarnów',          NULL,         1, 1, 'A', 'G', 'K', false, false, 1000,  14, 1, '', 'N', 0),
    (3,   'TECHNICZNY',   'Kontrahent techniczny',                 NULL,         1, 1, 'A', 'F', 'K', true,  true,  NULL,  NULL, 1, '', 'N', 0),
    (4,   'EURO-PARTS',   'Euro-Parts GmbH, Berlin',               'DE123456789', 1, 2, 'F', 'F', 'U', false, true,  50000, 30, 4, '', 'N', 0),
    (5,   'SERWIS-UWAGI', 'Serwis Uwagi s.c., Wieliczka',          NULL,         1, 1, 'A', 'F', 'K', false, true,  10000, 30, 4,
           'Płatność tylko przelewem. Przed dostawą dzwonić do kierownika.', 'T', 1),
    (6,   'FIRMA-NIP',    'Firma z NIP Sp. z o.o., Kraków',        '6762463781', 1, 1, 'F', 'F', 'K', false, true,  30000, 30, 4, '', 'N', 0),
    (7,   'TRASA-KLIENT', 'Warsztat na trasie, Myślenice',         NULL,         1, 1, 'A', 'F', 'K', false, true,  20000, 30, 4, '', 'N', 0),
    (101, 'BOSCH-DYST',   'Bosch Dystrybucja Sp. z o.o., Warszawa', '5260250274', 1, 1, 'F', 'F', 'K', false, true,  NULL,  NULL, 4, '', 'N', 0),
    (102, 'NGK-POLSKA',   'NGK Polska Sp. z o.o., Katowice',       '6340125889', 1, 1, 'F', 'F', 'K', false, true,  NULL,  NULL, 4, '', 'N', 0);

INSERT INTO kontrahent_zadluzenie (kontr_id, niesplacona_kwota, przeterminowanie_dni, niepotwierdzone, kwota_wz) VALUES
    (2, 5000.00, 45, 1, 800.00),
    (5, 1200.00, 10, 2, 300.00);

INSERT INTO kontrahent_procedury_vat (kontr_id, ee) VALUES
    (6, 'T');

INSERT INTO kontrahent_rabat (kontr_id, prefiks, rabat) VALUES
    (1, 'BOS', 5);

INSERT INTO profil_rabatowy (profil_id, nazwa, w_koszyku) VALUES
    (1, 'Warsztaty', true),
    (2, 'Hurt', true);

INSERT INTO profil_rabatowy_rabat (profil_id, prefiks, rabat) VALUES
    (1, 'BOS', 10),
    (1, 'NGK', 5),
    (2, 'BOS', 15),
    (2, 'NGK', 10),
    (2, 'INN', 5);

INSERT INTO trasa (trasa_id, nazwa) VALUES
    (1, 'Trasa Myślenice'),
    (2, 'Trasa Zakopane');

INSERT INTO dostawa (dostawa_id, nazwa, dzien_tygodnia, godzina_wyjazdu) VALUES
    (1, 'Poranna', 2, '08:00'),
    (2, 'Popołudniowa', 4, '14:00');

-- kontrahent 7: dwie trasy z ta sama dostawa 1
INSERT INTO kontrahent_dostawa (kontr_id, trasa_id, dostawa_id) VALUES
    (7, 1, 1),
    (7, 2, 1);

-- ===== dostawa (PZ) do powiazania pozycji z dostawa =====
INSERT INTO dokument_mag (dokmag_id, typ, numer, data_utworzenia, filia_id, nr_magazynu, kontr_id, nr_waluty, uzyt_id) VALUES
    (1, 'P', 'PZ/1/2026', now() - interval '10 days', 1, 1, 101, 1, 1);

INSERT INTO pozycja (poz_id, dokmag_id, art_id, ilosc, cena, cena_pln, docelowo, uzyt_id) VALUES
    (1, 1, 1, 100, 25.00, 25.00, 'N', 1),
    (2, 1, 2, 50, 38.00, 38.00, 'N', 1);

-- ===== slowniki =====
INSERT INTO kod_gtu (gtu_id, kod, nazwa) VALUES
    (6, 'GTU_06', 'Urządzenia elektroniczne'),
    (7, 'GTU_07', 'Pojazdy oraz części samochodowe'),
    (100, 'EE', 'Zużyty sprzęt elektryczny i elektroniczny');

INSERT INTO numeracja (typ, ostatni) VALUES
    ('RZ', 0), ('WZ', 0), ('FA', 0), ('PG', 0), ('PF', 0), ('ZD', 0), ('ZO', 0);

-- ===== parametry (CLOgolne, CLConfig.OdczytajWartoscGlobal); T/N = tak/nie =====
INSERT INTO parametr (klucz, wartosc) VALUES
    ('WalutaDomyslna', '1'),
    ('PrzeliczanieDokumentow', '0'),                -- 0 = od netto, 1 = od brutto
    ('SposobPodsumowania', '0'),
    ('MarzaNarzut', 'Margines'),
    ('ZapamietajWystawianieDokumentowZKoszyka', 'N'),
    ('ListyPrzewozowe', 'T'),
    ('KontrolaRegeneracji', 'T'),
    ('ArtykulyWKoszyku', 'N'),
    ('BlokadaPgNip', 'N'),
    ('BlokadaSplatyKartaGotowka', 'N'),
    ('BlokadaSplatyKwota', '15000'),
    ('DokSpGotowka', 'N'),
    ('KontrKasaPG', '0'),
    ('UstawFilieKontrahenta', 'N'),
    ('PokazUwagiKontrahenta', 'T'),
    ('PokazZadluzenieKontrahenta', 'T'),
    ('KsztaltowanieCenyRabat', 'T'),
    ('IsActiveMinLogic', 'T'),
    ('DrukujKopieWz', 'N'),
    ('DrukujDodatkowaKopieWZTrasa', 'N'),
    ('DrukujKopieFaktury', 'N'),
    ('DrukarkaIglowa', 'N'),
    ('PytajRodzajLZDetal', 'N'),
    ('PowiadomienieOPobraniuPlatnosci', 'T'),
    ('KalkulatorReszty', 'N'),
    ('CENNIKI', 'T'),
    ('priorytet_sprzedazy', 'T'),
    ('KatalogAdres', 'https://katalog.example/artykul?id={0}&indeks={1}');

-- ===== teksty komunikatow (CLKomunikaty) =====
INSERT INTO komunikat (nr, tekst) VALUES
    (102, 'Data utworzenia'),
    (109, 'Zamknij'),
    (119, 'Kontrahent odblokowany'),
    (120, 'Kontrahent zablokowany'),
    (121, 'Kontrahent odblokowany czasowo'),
    (124, 'Rabat'),
    (133, 'Użytkownik'),
    (134, 'Dziennik zmian'),
    (140, 'Prefiks'),
    (141, 'Indeks'),
    (157, 'Kaucja'),
    (162, 'Marża'),
    (189, 'Netto'),
    (190, 'Brutto'),
    (234, 'Ilość'),
    (239, 'Netto PLN'),
    (242, 'Brutto PLN'),
    (243, 'Cena'),
    (296, 'Magazyn'),
    (315, 'Faktura'),
    (316, 'Przymiarka'),
    (356, 'Cena brutto'),
    (358, 'Liczba pozycji'),
    (373, 'Drukowanie uwag'),
    (426, 'Docelowo'),
    (434, 'Nieokreślono'),
    (533, 'Koszyk'),
    (534, 'Wyczyść'),
    (535, 'Usuń'),
    (536, 'Kontrahent'),
    (537, 'Nowa pozycja'),
    (538, 'Do pliku'),
    (539, 'Właściwości pozycji'),
    (540, 'Import koszyka'),
    (550, 'Czy na pewno usunąć zaznaczone pozycje?'),
    (551, 'Czy na pewno wyczyścić koszyk?'),
    (552, 'Sztywna cena'),
    (553, 'Podana wartość jest niepoprawna!'),
    (557, 'Bieżący stan'),
    (558, 'W przypadku braku stanu'),
    (559, 'Zamówienie oczekujące'),
    (560, 'Sprzedaż utracona'),
    (561, 'Brak artykułu! Nic nie zarezerwowano, zapisano sprzedaż utraconą.'),
    (562, 'Brak artykułu! Utworzono zamówienie oczekujące.'),
    (563, 'Nie udało się dodać całości ilości artykułu! Na brakującą ilość utworzono zamówienie oczekujące.'),
    (564, 'Nie udało się dodać całości ilości artykułu! Brakującą ilość zapisano jako sprzedaż utraconą.'),
    (565, 'Nie można zapisać danych'),
    (566, 'Nie wszystko zostało zapisane! Zarezerwowano tylko ilość dostępną na stanie.'),
    (567, 'Bez akcji'),
    (569, 'Błąd podczas komunikacji z serwerem! Spróbuj ponownie!'),
    (571, 'Bez zmian'),
    (587, 'Rozdziel rezerwacje'),
    (588, 'Drukuj fakturę'),
    (594, 'Błąd podczas tworzenia lub drukowania dokumentu WZ!'),
    (631, 'Błąd podczas tworzenia dokumentu sprzedaży!'),
    (641, 'Dokumenty'),
    (644, 'Błąd podczas zapisu rezerwacji!'),
    (645, 'Zaznacz widoczne'),
    (646, 'Odznacz widoczne'),
    (669, 'Drukuj WZ'),
    (687, 'Lokalizacja'),
    (700, 'Błąd podczas edycji pozycji rezerwacji!'),
    (701, 'Błąd podczas usuwania pozycji!'),
    (702, 'Nie wykonano operacji na rezerwacji. Koszyk nie został utworzony ani zmieniony.'),
    (765, 'Czy dokument jest do zapłaty?'),
    (826, 'Ilość musi być różna od zera!'),
    (827, 'Ilość nie jest wielokrotnością ilości sprzedażnej artykułu. Czy kontynuować?'),
    (874, 'Kontrahent należy do innej filii. Czy przełączyć się na filię kontrahenta?'),
    (876, 'Nie można łączyć w koszyku towarów reklamowych z pozostałymi towarami!'),
    (878, 'Reklama'),
    (881, 'Przed dodaniem towaru reklamowego należy wybrać kontrahenta!'),
    (884, 'Uwagi kontrahenta'),
    (885, 'Zadłużenie'),
    (888, 'Wykonaj'),
    (889, 'Import zakończony bez rozbieżności.'),
    (891, 'Rabat brutto'),
    (966, 'Zmieniono kontrahenta. Czy przeliczyć ceny pozycji koszyka?'),
    (971, 'Czy na pewno anulować koszyk i usunąć rezerwację?'),
    (976, 'Utwórz dokumenty'),
    (977, 'Zapisz rezerwację'),
    (979, 'Narzut'),
    (981, 'Brak uprawnień do sprzedaży w tej filii!'),
    (998, 'Wprowadzanie zleceń zablokowane.'),
    (1011, 'Uwagi nie mogą zawierać znaków: | < > &'),
    (1024, 'Aktualna wartość WZ'),
    (1048, 'Wydanie magazynowe'),
    (1076, 'Ceny niektórych pozycji podniesiono do ceny z minimalną marżą (lista w pliku cena_marza_minimalna.txt).'),
    (1093, 'Kontrahent odblokowany na gotówkę'),
    (1097, 'Specjalna'),
    (1115, 'Artykułów regeneracyjnych nie można dodawać ręcznie. Są dodawane automatycznie.'),
    (1138, 'Bez akcji'),
    (1201, 'Pozycja oczekująca już nie istnieje. Usunięto ją z koszyka.'),
    (1218, 'Kopiuj indeks'),
    (1406, 'Pozycja promocyjna'),
    (1452, 'Wydr. FA do PDF'),
    (1455, 'Skanowanie'),
    (1456, 'Niepoprawna suma kontrolna kodu kreskowego!'),
    (1457, 'Nie znaleziono artykułu o podanym kodzie kreskowym!'),
    (1695, 'Usuwanie pozycji...'),
    (1752, 'Brak uprawnień do usuwania wkładów regeneracyjnych. Nie wszystkie pozycje zostały usunięte.'),
    (1856, 'Masz ograniczone uprawnienia do filii kontrahenta. Czy kontynuować?'),
    (1997, 'Brak uprawnień do usuwania pozycji innych użytkowników. Nie wszystkie pozycje zostały usunięte.'),
    (2131, 'Wybór dostawy'),
    (2136, 'Usunięto powiązanie pozycji z dostawą.'),
    (2137, 'Dostawa'),
    (2183, 'Cena detal'),
    (2200, 'Artykuł można zarezerwować jedynie dla dokumentu Faktura.'),
    (2201, 'Kontrahent techniczny nie może być wybrany dla sprzedaży.'),
    (2202, 'Priorytet WZ'),
    (2209, 'Ilość przekracza stan na ladzie!'),
    (2221, 'W koszyku są pozycje zamówienia oczekującego. Czy kontynuować?'),
    (2233, 'Czy zapisać rezerwację? (Nie - rezerwacja zostanie usunięta)'),
    (2259, 'Pozycje zamówienia oczekującego muszą mieć uzupełnione uwagi!'),
    (2260, 'Czy zastosować profil rabatowy do wszystkich pozycji koszyka?'),
    (2261, 'Detal PLN'),
    (2262, 'Pamiętaj o pobraniu płatności kartą!'),
    (2263, 'Dokument za pobraniem - pamiętaj o pobraniu płatności!'),
    (2314, 'Zamówienia oczekujące są niedozwolone dla zamówień z BaseLinkera!');

-- ===== sekwencje po jawnych identyfikatorach =====
SELECT setval('dokument_mag_dokmag_id_seq', (SELECT max(dokmag_id) FROM dokument_mag));
SELECT setval('pozycja_poz_id_seq', (SELECT max(poz_id) FROM pozycja));

-- ===== rodzaje wydruku WZ (FmWydrukWZ) =====
INSERT INTO rodzaj_wydruku_wz (kod, nazwa) VALUES
    ('R', 'Z cenami i wartościami'),
    ('P', 'Bez cen')
ON CONFLICT DO NOTHING;
-- ===== remanent czesciowy (swieca NGK w magazynie 2), lada domyslna swiecy w magazynie 1 =====
INSERT INTO remanent_czesciowy (art_id, nr_magazynu, aktywny) VALUES (3, 2, true) ON CONFLICT DO NOTHING;
INSERT INTO artykul_lokalizacja (art_id, nr_magazynu, lokalizacja, ilosc, lada, domyslna) VALUES
    (3, 1, 'LADA', 50, true, true),
    (3, 1, 'A-02-01', 150, false, false) ON CONFLICT DO NOTHING;
