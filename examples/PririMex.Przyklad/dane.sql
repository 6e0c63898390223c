-- Dane przykładowe: czytelnicy, woluminy oraz wypożyczenia bieżące i przetrzymane.
INSERT INTO t_typy_czytelnikow (nazwa) VALUES ('Dorosły'), ('Uczeń');
INSERT INTO t_czytelnicy (nr_czytelnika, imie, nazwisko, adres_email, typ_czytelnika_id) VALUES
    ('1001', 'Jan', 'Kowalski', 'jan.kowalski@poczta.example', 1),
    ('1002', 'Anna', 'Nowak', 'anna.nowak@poczta.example', 1),
    ('1003', 'Piotr', 'Wiśniewski', 'piotr@poczta.example', 2);
INSERT INTO t_ksiazki (nr_inwentarzowy, sygnatura, autor, tytul, wydawca, slowa_kluczowe, cena, data_nabycia) VALUES
    (1, 'P-1', 'Bolesław Prus', 'Lalka', 'PIW', 'powieść Warszawa', 39.90, '2005-03-01'),
    (2, 'P-2', 'Henryk Sienkiewicz', 'Potop', 'PIW', 'powieść historia', 45.00, '1990-09-15'),
    (3, 'P-3', 'Eliza Orzeszkowa', 'Nad Niemnem', 'Ossolineum', 'powieść', 29.50, '2010-01-20'),
    (4, 'P-4', 'Stanisław Lem', 'Solaris', 'Wydawnictwo Literackie', 'fantastyka', 34.00, '2015-06-10');
INSERT INTO t_wypozyczenia (czytelnik_id, ksiazka_id, data_wypozyczenia, przewidywana_data_zwrotu, wypozyczajacy) VALUES
    (1, 1, current_date - 40, current_date - 10, 'bibliotekarz'),
    (1, 2, current_date - 5, current_date + 25, 'bibliotekarz'),
    (2, 3, current_date - 3, current_date + 27, 'bibliotekarz');
