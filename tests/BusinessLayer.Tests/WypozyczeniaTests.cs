/*
 * Tests for the loan lookups by volume and by reader, and for lending, returning and prolonging.
 * All but one fact start from the layout that Wypozyczenia builds, and they keep the ids it
 * creates in fields for their assertions. Results are read back through PobierzWypozyczenia and
 * the lookups by ksiazka_id.
 */
using System;
using System.Linq;
using PririMex.Biblioteka;
using Xunit;

// Loans: the lookups, lending, returning and prolonging.
public class WypozyczeniaTests : TestBazy
{
    /// <summary>
    /// Ids set by Wypozyczenia; each fact gets a fresh instance, so they start at zero.
    /// </summary>
    private int nowak, kowalski, v1, v2;

    // Nowak borrowed volume 1 and returned it; Kowalski has volumes 1 and 2 now.
    private void Wypozyczenia()
    {
        nowak = Czytelnik("Nowak"); kowalski = Czytelnik("Kowalski"); v1 = Wolumin(1); v2 = Wolumin(2);
        // v1's first loan is returned, so it stays among all loans but not among the current ones;
        // that makes three loans in all.
        Wypozycz(nowak, v1, 20, -5); Zwroc(v1);
        Wypozycz(kowalski, v1, 2, 12);
        Wypozycz(kowalski, v2, 1, 13);
    }

    [Fact]
    public void WszystkieWypozyczenia() { Wypozyczenia(); Assert.Equal(3, da.PobierzWypozyczenia().T_wypozyczenia.Count); }

    [Fact]
    public void WypozyczeniaWoluminu()
    {
        Wypozyczenia();
        // The sequence comparison also checks order: the earlier, returned loan comes first.
        Assert.Equal(new[] { nowak, kowalski }, da.PobierzWypozyczeniaWgKsiazkaId(v1).T_wypozyczenia.Select(w => w.czytelnik_id));
    }

    [Fact]
    public void AktualneWypozyczenieWoluminu()
    {
        Wypozyczenia();
        Assert.Equal(kowalski, Assert.Single(da.PobierzAktualneWypozyczenieWgKsiazkaId(v1).T_wypozyczenia).czytelnik_id);
    }

    [Fact]
    public void AktualneWypozyczeniaCzytelnika()
    {
        Wypozyczenia();
        Assert.Equal(new[] { v1, v2 }, da.PobierzAktualneWypozyczeniaWgCzytelnikId(kowalski).T_wypozyczenia.Select(w => w.ksiazka_id));
        // The only loan of nowak is returned, so nowak has no current loans.
        Assert.Empty(da.PobierzAktualneWypozyczeniaWgCzytelnikId(nowak).T_wypozyczenia);
    }

    [Fact]
    public void WypozyczenieWoluminu()
    {
        int c = Czytelnik("Nowak"), k = Wolumin(1);
        da.WypozyczWolumin(c, k, Dzis.AddDays(-1), Dzis.AddDays(14), new BDataSet());
        var w = Assert.Single(da.PobierzWypozyczenia().T_wypozyczenia);
        // The last two values compare the lender column with a fixed text and check that no return
        // date is set yet.
        Assert.Equal(new object[] { c, k, Dzis.AddDays(-1), Dzis.AddDays(14), "-1960212851", true },
            new object[] { w.czytelnik_id, w.ksiazka_id, w.data_wypozyczenia, w.przewidywana_data_zwrotu, w.wypozyczajacy, w.IsNull("data_zwrotu") });
    }

    [Fact]
    public void ZwrotWoluminuTeraz()
    {
        Wypozyczenia();
        // ZwrocWoluminTeraz stamps the current time, so the return date is checked against a
        // window of one second either side of the call.
        DateTime przed = DateTime.Now.AddSeconds(-1);
        da.ZwrocWoluminTeraz(da.PobierzAktualneWypozyczenieWgKsiazkaId(v2));
        Assert.Empty(da.PobierzAktualneWypozyczenieWgKsiazkaId(v2).T_wypozyczenia);
        Assert.InRange(da.PobierzWypozyczeniaWgKsiazkaId(v2).T_wypozyczenia[0].data_zwrotu, przed, DateTime.Now.AddSeconds(1));
    }

    [Fact]
    public void ProlongataWoluminu()
    {
        Wypozyczenia();
        // Prolonging changes the expected return date of the current loan of v2 and keeps that
        // loan current.
        da.ProlongujWoluminTeraz(Dzis.AddDays(30), da.PobierzAktualneWypozyczenieWgKsiazkaId(v2));
        Assert.Equal(Dzis.AddDays(30), da.PobierzAktualneWypozyczenieWgKsiazkaId(v2).T_wypozyczenia[0].przewidywana_data_zwrotu);
    }
}
