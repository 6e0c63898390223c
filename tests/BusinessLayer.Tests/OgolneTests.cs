/*
 * Tests for the in-use checks on the dictionary tables, the counters and value sums, the next free
 * numbers, GenericConnection and the six dictionary lists that DataAccess keeps in memory. Data is
 * seeded through the TestBazy helpers. Some tests also write with raw SQL or through a second
 * DataAccess instance, to change the database behind the instance under test. The list tests
 * depend on the order of calls: a first read fills a list, and a later update makes it current
 * again.
 */
using System;
using System.Data;
using BibliotekaDataAccess;
using BusinessLayer;
using Npgsql;
using PririMex.Biblioteka;
using Xunit;

// The in-use checks, counts, next numbers, GenericConnection and the cached lists.
public class OgolneTests : TestBazy
{
    [Fact]
    public void PiecKontroliUzyciaSlownikow()
    {
        // Different ids in each list, so that a query on the wrong column fails.
        int lok = Slownik("T_lokalizacje", da.AktualizujLokalizacje, "a");
        int tem = Slownik("T_tematyki", da.AktualizujTematyki, "a", "b");
        int typ = Slownik("T_typy_publikacji", da.AktualizujTypyPublikacji, "a", "b", "c");
        int pow = Slownik("T_powody_ubytkowania", da.AktualizujPowodyUbytkowania, "a", "b", "c", "d");
        int tc = Slownik("T_typy_czytelnikow", da.AktualizujTypyCzytelnikow, "a", "b", "c", "d", "e");
        // The volume is given a withdrawal number, yet it still counts as using each of its
        // entries.
        Wolumin(1, "lokalizacja_id", lok, "tematyka_id", tem, "typ_publikacji_id", typ, "powod_ubytkowania_id", pow, "numer_ubytku", (short)1);
        Czytelnik("Nowak", "typ_czytelnika_id", tc);
        Assert.True(da.CzySaWoluminyWLokalizacji(lok)); Assert.False(da.CzySaWoluminyWLokalizacji(lok + 1));
        Assert.True(da.CzySaWoluminyOTematyce(tem)); Assert.False(da.CzySaWoluminyOTematyce(tem - 1));
        Assert.True(da.CzySaWoluminyOTypie(typ)); Assert.False(da.CzySaWoluminyOTypie(typ - 1));
        Assert.True(da.CzySaWoluminyOTypieUbytkowania(pow)); Assert.False(da.CzySaWoluminyOTypieUbytkowania(pow - 1));
        Assert.True(da.CzySaCzytelnicyOTypie(tc)); Assert.False(da.CzySaCzytelnicyOTypie(tc - 1));
    }

    [Fact]
    public void Liczniki()
    {
        // Loans traced: the first reader's first loan of v1 was due three days ago and is returned
        // now, which makes it late; the second loan of v1 and v2's loan are current; v2 is past
        // due; v3 is returned early. That gives 2 current loans, 1 late return, 4 loans in all and
        // 1 current arrear.
        int a = Czytelnik("Nowak"), b = Czytelnik("Kowalski"), v1 = Wolumin(1), v2 = Wolumin(2), v3 = Wolumin(3);
        Czytelnik("Zając");
        Wolumin(4, "numer_ubytku", (short)1);
        Wypozycz(a, v1, 20, -3); Zwroc(v1);
        Wypozycz(a, v1, 1, 10);
        Wypozycz(b, v2, 20, -1);
        Wypozycz(b, v3, 1, 5); Zwroc(v3);
        Assert.Equal(2, da.UstalAktualnaLiczbaWypozyczen());
        Assert.Equal(1, da.UstalLiczbaNieterminowychZwrotow());
        // The total counts all four volumes, including volume 4, which is withdrawn.
        Assert.Equal(4, da.UstalCalkowitaLiczbaKsiazek());
        Assert.Equal(1, da.UstalCalkowitaLiczbaKsiazekWycofanychn());
        Assert.Equal(3, da.UstalCalkowitaLiczbaCzytelnikow());
        Assert.Equal(4, da.UstalCalkowitaLiczbaWypozyczen());
        Assert.Equal(1, da.UstalAktualnaLiczbaZaleglosci());
        // Only the third reader has no loan at all.
        Assert.Equal(1, da.UstalLiczbaCzytelnikowNieaktywnych());
    }

    [Fact]
    public void WartosciKsiegozbioruPrzedIOd1994BezWycofanych()
    {
        Wolumin(1, "cena", 10m, "data_nabycia", new DateTime(1993, 12, 31));
        Wolumin(2, "cena", 20m, "data_nabycia", new DateTime(1994, 1, 1));
        Wolumin(3, "cena", 5.5m, "data_nabycia", new DateTime(2010, 5, 1));
        // Volumes 4 and 5 are withdrawn, so their 100 each is in neither sum.
        Wolumin(4, "cena", 100m, "data_nabycia", new DateTime(1980, 1, 1), "numer_ubytku", (short)1);
        Wolumin(5, "cena", 100m, "data_nabycia", new DateTime(2000, 1, 1), "numer_ubytku", (short)2);
        // Only volume 1 (1993-12-31) is before 1994; 1994-01-01 falls in the second sum, giving 20
        // + 5.5 = 25.5.
        Assert.Equal(10m, da.UstalWartoscKsiegozbioruPrzed1994());
        Assert.Equal(25.5m, da.UstalWartoscKsiegozbioruPo1994());
    }

    [Fact]
    public void PustyZbiorDajeZeroMinusJedenIJeden()
    {
        Assert.Equal(0m, da.UstalWartoscKsiegozbioruPrzed1994());
        Assert.Equal(0m, da.UstalWartoscKsiegozbioruPo1994());
        // With no volumes the sums are 0, the highest withdrawal number is -1 and the first
        // inventory number is 1.
        Assert.Equal(-1, da.UstalMaksymalnyNumerUbytku());
        Assert.Equal(1, da.GenerujNumerInwentarzowy());
    }

    [Fact]
    public void NastepneNumeryNaWypelnionymZbiorze()
    {
        Wolumin(12, "numer_ubytku", (short)8); Wolumin(5, "numer_ubytku", (short)3); Wolumin(7);
        // The highest withdrawal number is 8, not 3, the number on the volume added last.
        Assert.Equal(8, da.UstalMaksymalnyNumerUbytku());
        // The next inventory number is the highest in use plus one, 12 + 1 = 13, not the count of
        // volumes plus one.
        Assert.Equal(13, da.GenerujNumerInwentarzowy());
    }

    [Fact]
    public void GenericConnectionJednoOtwartePolaczenie()
    {
        var d = new DataAccess<NpgsqlConnection>(Polaczenie.ConnectionString);
        // Closing the connection and reading the property again gives the same object in the Open
        // state, so the getter reopens it.
        using (NpgsqlConnection c = d.GenericConnection)
        {
            c.Close();
            Assert.Same(c, d.GenericConnection);
            Assert.Equal(ConnectionState.Open, c.State);
        }
    }

    [Fact]
    public void GenericConnectionBezConnectionStringuZawodzi() { Assert.ThrowsAny<Exception>(() => da.GenericConnection); }

    [Fact]
    public void SzescListWPamieciPrzeladowanychPoAktualizacji()
    {
        string[] tabele = { "T_typy_czytelnikow", "T_lokalizacje", "T_tematyki", "T_typy_publikacji", "T_stany", "T_powody_ubytkowania" };
        Func<BDataSet>[] listy = { da.PobierzTypyCzytelnikow, da.PobierzLokalizacje, da.PobierzTematyki,
            da.PobierzTypyPublikacji, da.PobierzStanyPublikacji, da.PobierzPowodyUbytkowania };
        // Before any update, all six lists are empty.
        for (int i = 0; i < 6; i++) Assert.Empty(listy[i]().Tables[tabele[i]].Rows);
        // T_stany gets its row through raw SQL; it appears in its list only because a later update
        // through da reloads the lists.
        Stan("T_stany");
        Func<BDataSet, BDataSet>[] aktualizuj = { da.AktualizujTypyCzytelnikow, da.AktualizujLokalizacje, da.AktualizujTematyki,
            da.AktualizujTypyPublikacji, null, da.AktualizujPowodyUbytkowania };
        // Each entry is named after its own table, so the check below shows that each list reads
        // from the right table.
        for (int i = 0; i < 6; i++) if (i != 4) Slownik(tabele[i], aktualizuj[i], tabele[i]);
        for (int i = 0; i < 6; i++) Assert.Equal(tabele[i], Kolumna(listy[i]().Tables[tabele[i]], "nazwa"));
    }

    [Fact]
    public void ListaWPamieciNieWidziZmianyZaPlecamiAzDoAktualizacji()
    {
        // The first read fills the location list while the table is still empty.
        Assert.Empty(da.PobierzLokalizacje().T_lokalizacje.Rows);
        var inny = new DataAccess<NpgsqlConnection>();
        Slownik("T_lokalizacje", inny.AktualizujLokalizacje, "Magazyn");
        Slownik("T_typy_publikacji", inny.AktualizujTypyPublikacji, "Album");
        // The location written through the other instance stays hidden, while the publication type
        // it wrote shows up at once.
        Assert.Empty(da.PobierzLokalizacje().T_lokalizacje.Rows);
        Assert.Equal("Album", Kolumna(da.PobierzTypyPublikacji().T_typy_publikacji, "nazwa"));
        // An update through da, even one with an empty dataset for another table, makes the
        // location list current again.
        da.AktualizujTematyki(new BDataSet());
        Assert.Equal("Magazyn", Kolumna(da.PobierzLokalizacje().T_lokalizacje, "nazwa"));
    }

    [Fact]
    public void NieudaneWczytanieListJestPonawianePrzyNastepnymOdczycie()
    {
        // While the table is renamed, loading the lists fails; the finally block restores the name
        // even if the assertion fails.
        Sql("ALTER TABLE t_lokalizacje RENAME TO t_lokalizacje_brak");
        try { Assert.ThrowsAny<Exception>(() => da.PobierzLokalizacje()); }
        finally { Sql("ALTER TABLE t_lokalizacje_brak RENAME TO t_lokalizacje"); }
        Sql("INSERT INTO t_lokalizacje (nazwa) VALUES (@p0)", "Magazyn");
        // The failed load was not kept, so the next read loads again and sees the row inserted
        // afterwards.
        Assert.Equal("Magazyn", Kolumna(da.PobierzLokalizacje().T_lokalizacje, "nazwa"));
    }

    [Fact]
    public void PonownePobranieNadpisujeWierszOTymSamymKluczu()
    {
        Slownik("T_tematyki", da.AktualizujTematyki, "Historia");
        Slownik("T_typy_publikacji", da.AktualizujTypyPublikacji, "Album");
        // Each Pobierz call with a dataset fills the dataset it is given and returns it, so one
        // dataset holds both lists.
        BDataSet ds = da.PobierzTypyPublikacji(da.PobierzTematyki());
        ds.T_tematyki.Rows[0]["nazwa"] = "zmieniona";
        ds.T_typy_publikacji.Rows[0]["nazwa"] = "zmieniony";
        da.PobierzTypyPublikacji(da.PobierzTematyki(ds));
        // Fetching again puts the database values back over the local edits on rows with the same
        // key.
        Assert.Equal("Historia", Kolumna(ds.T_tematyki, "nazwa"));
        Assert.Equal("Album", Kolumna(ds.T_typy_publikacji, "nazwa"));
    }
}
