/*
 * Tests for the lists of distinct authors, titles, publishers and surnames, the loan reports, and
 * the searches for volumes that are lent, overdue or not withdrawn. Most facts share the loan
 * layout that Wypozyczenia builds and compare the sorted inventory numbers that Nr returns. In
 * this layout, due today is not yet overdue, returned loans drop out of the loan reports, and
 * withdrawn volumes are excluded from every search named NieWycofane.
 */
using System.Data;
using System.Linq;
using Xunit;

// Metadata lists, loan reports and the searches for volumes.
public class RaportyTests : TestBazy
{
    // Kowalski: volume 1 overdue, 2 due today; Nowak: 3 returned, 4 (withdrawn) overdue; 5 withdrawn.
    private void Wypozyczenia()
    {
        // Volume 1 was due yesterday, volume 2 is due today, volume 3 is lent and then returned,
        // volume 4 is withdrawn and overdue, and volume 5 is withdrawn and never lent.
        int k = Czytelnik("Kowalski"), n = Czytelnik("Nowak"), v3 = Wolumin(3);
        Wypozycz(k, Wolumin(1), 30, -1);
        Wypozycz(k, Wolumin(2), 5, 0);
        Wypozycz(n, v3, 40, -10);
        Zwroc(v3);
        Wypozycz(n, Wolumin(4, "numer_ubytku", (short)1), 30, -1);
        Wolumin(5, "numer_ubytku", (short)2);
    }

    /// <summary>
    /// Inventory numbers as sorted text, for example "1, 2, 4".
    /// </summary>
    private static string Nr(DataTable t) { return Kolumna(t, "nr_inwentarzowy"); }

    [Fact]
    public void CzteryListyMetadanychBezPowtorzenIPustych()
    {
        Wolumin(1, "wydawca", "PIW");
        Wolumin(2, "tytul", "Faraon", "wydawca", "PIW");
        Wolumin(3, "autor", "Orzeszkowa", "tytul", "Nad Niemnem");
        Czytelnik("Nowak"); Czytelnik("Nowak"); Czytelnik("Kowalski");
        // Volumes 1 and 2 both keep the default author and volume 1 the default title, so each
        // appears once. Volume 3 has no publisher and adds nothing to that list, and the surname
        // entered twice appears once.
        Assert.Equal("Orzeszkowa, Prus", Kolumna(da.WczytajListeAutorow().V_autorzy, "autor"));
        Assert.Equal("Faraon, Lalka, Nad Niemnem", Kolumna(da.WczytajListeTytulow().V_tytuly, "tytul"));
        Assert.Equal("PIW", Kolumna(da.WczytajListeWydawcow().V_wydawcy, "wydawca"));
        Assert.Equal("Kowalski, Nowak", Kolumna(da.WczytajListeNazwisk().V_nazwiska, "nazwisko"));
    }

    /// <summary>
    /// The current loans include withdrawn volume 4 but not returned volume 3.
    /// </summary>
    [Fact]
    public void AktualneWypozyczenia() { Wypozyczenia(); Assert.Equal("1, 2, 4", Nr(da.VPobierzAktualneWypozyczenia().V_wypozyczenia)); }

    /// <summary>
    /// Volume 2, due today, is not yet overdue.
    /// </summary>
    [Fact]
    public void ZalegleWypozyczenia() { Wypozyczenia(); Assert.Equal("1, 4", Nr(da.VPobierzZalegleWypozyczenia().V_wypozyczenia)); }

    [Fact]
    public void NajaktywniejsiCzytelnicyOdDaty()
    {
        int k = Czytelnik("Kowalski"), n = Czytelnik("Nowak"), z = Czytelnik("Zając");
        // Since ten days ago: the second reader borrowed twice (3 and 2 days ago) and the first
        // reader once (1 day ago; the loan from 20 days ago is earlier). The third reader's only
        // loan is too old.
        Wypozycz(n, Wolumin(1), 3, 10); Wypozycz(n, Wolumin(2), 2, 10); Wypozycz(k, Wolumin(3), 1, 10);
        Wypozycz(k, Wolumin(4), 20, 10); Wypozycz(z, Wolumin(5), 20, 10);
        var t = da.VPobierzNajaktywniejsiCzytelnicy(Dzis.AddDays(-10)).V_NajaktywniejsiCzytelnicy;
        // Assert.Equal on a sequence also checks order, so the reader with more loans must come
        // first.
        Assert.Equal(new[] { "Nowak", "Kowalski" }, t.Rows.Cast<DataRow>().Select(r => (string)r["nazwisko"]));
    }

    [Fact]
    public void KsiazkaDoZwrotuWgNrInw()
    {
        Wypozyczenia();
        // Volume 3 is returned and volume 4 is withdrawn, so only volume 2 is found among these
        // three.
        Assert.Equal("2", Nr(da.WczytajKsiazkiDoZwrotuNieWycofaneWgNrInw(2).V_ksiazki_do_zwrotu));
        Assert.Empty(da.WczytajKsiazkiDoZwrotuNieWycofaneWgNrInw(3).V_ksiazki_do_zwrotu);
        Assert.Empty(da.WczytajKsiazkiDoZwrotuNieWycofaneWgNrInw(4).V_ksiazki_do_zwrotu);
    }

    [Fact]
    public void KsiazkaPrzetrzymanaWgNrInw()
    {
        Wypozyczenia();
        Assert.Equal("1", Nr(da.WczytajKsiazkiPrzetrzymaneNieWycofaneWgNrInw(1).V_ksiazki_przetrzymane));
        // Volume 2 is due today and so is not overdue; volume 4 is overdue but withdrawn.
        Assert.Empty(da.WczytajKsiazkiPrzetrzymaneNieWycofaneWgNrInw(2).V_ksiazki_przetrzymane);
        Assert.Empty(da.WczytajKsiazkiPrzetrzymaneNieWycofaneWgNrInw(4).V_ksiazki_przetrzymane);
    }

    [Fact]
    public void KsiazkiDoZwrotuDynamicznie()
    {
        // Slownik returns the last id, so typ is the second type and typ - 1 the first; tem is the
        // second subject.
        int typ = Slownik("T_typy_publikacji", da.AktualizujTypyPublikacji, "książka", "czasopismo");
        int tem = Slownik("T_tematyki", da.AktualizujTematyki, "literatura", "historia");
        int c = Czytelnik("Kowalski");
        foreach (int v in new[] {
            Wolumin(1, "autor", "Bolesław Prus", "sygnatura", "821.1", "slowa_kluczowe", "powieść warszawa", "typ_publikacji_id", typ - 1),
            Wolumin(2, "autor", "Sienkiewicz", "tytul", "Potop", "sygnatura", "A821", "slowa_kluczowe", "powieść wojna", "typ_publikacji_id", typ),
            Wolumin(3, "autor", "Mickiewicz", "tytul", "Pan Tadeusz", "sygnatura", "821.2", "tematyka_id", tem),
            Wolumin(4, "sygnatura", "821.3", "slowa_kluczowe", "powieść warszawa", "numer_ubytku", (short)1) })
            Wypozycz(c, v, 1, 10);
        // Volume 5 is never lent and volume 4 is withdrawn, so neither can match any search below.
        Wolumin(5, "sygnatura", "821.4");
        string Dz(string a = null, string t = null, string k = null, string nk = null, string s = null, int tp = 0, int tm = 0)
        {
            return Nr(da.WczytajKsiazkiDoZwrotuNieWycofaneDynamicznie(a, t, k, nk, s, tp, tm).V_ksiazki_do_zwrotu);
        }
        // Empty strings act as no filter, like null, and leave the three lent volumes that are not
        // withdrawn.
        Assert.Equal("1, 2, 3", Dz(t: "", nk: ""));
        // The author match is case-insensitive and finds "PRUS" inside "Bolesław Prus".
        Assert.Equal("1", Dz(a: "PRUS"));
        Assert.Equal("3", Dz(t: "tadeusz"));
        // The keywords match in any order, but each must be present; volume 2 has "powieść" but
        // not "warszawa".
        Assert.Equal("1", Dz(k: "warszawa powieść"));
        // The excluded keyword drops volume 2, while volume 3, with no keywords, stays.
        Assert.Equal("1, 3", Dz(nk: "wojna"));
        // The signature matches as a prefix: "821.1" and "821.2" match, "A821" does not.
        Assert.Equal("1, 3", Dz(s: "821"));
        // A type or subject id of 0 means no filter; a non-zero id keeps only the volumes with
        // that id.
        Assert.Equal("2", Dz(tp: typ));
        Assert.Equal("3", Dz(tm: tem));
    }

    [Fact]
    public void KsiazkiPrzetrzymaneDynamicznie()
    {
        Wypozyczenia();
        // The search is case-insensitive; volume 4 also has the default author and is overdue, but
        // it is withdrawn.
        Assert.Equal("1", Nr(da.WczytajKsiazkiPrzetrzymaneNieWycofaneDynamicznie("prus", null, null, null, null, 0, 0).V_ksiazki_przetrzymane));
    }

    [Fact]
    public void KsiazkiNieWycofaneDynamicznie()
    {
        Wolumin(1); Wolumin(2, "numer_ubytku", (short)1); Wolumin(3, "autor", "Orzeszkowa");
        // Volume 2 has the same author but is withdrawn, and volume 3 has another author.
        Assert.Equal("1", Nr(da.WczytajKsiazkiNieWycofaneDynamicznie("prus", null, null, null, null, 0, 0).V_ksiazki));
    }

    [Fact]
    public void WgNrInwZPowrotemDoSygnatury()
    {
        Wolumin(6, "sygnatura", "123", "numer_ubytku", (short)1);
        Wolumin(7, "sygnatura", "123"); Wolumin(8, "sygnatura", "123"); Wolumin(9, "sygnatura", "8");
        // The later pair sets the inventory number to null, so this volume can be found only by
        // its signature "55".
        Wolumin(0, "nr_inwentarzowy", null, "sygnatura", "55");
        int? nr;
        // A match on inventory number wins over volume 9, whose signature is "8", and leaves nr
        // null.
        Assert.Equal("8", Nr(da.WczytajKsiazkiNieWycofaneWgNrInw(8, out nr).V_ksiazki));
        Assert.Null(nr);
        // No volume has number 123, so the search falls back to signature "123"; withdrawn volume
        // 6 is left out and nr comes back as 7.
        Assert.Equal("7, 8", Nr(da.WczytajKsiazkiNieWycofaneWgNrInw(123, out nr).V_ksiazki));
        Assert.Equal(7, nr);
        // The signature match here has no inventory number, so nr stays null.
        Assert.Single(da.WczytajKsiazkiNieWycofaneWgNrInw(55, out nr).V_ksiazki);
        Assert.Null(nr);
        // Volume 6 is withdrawn and no volume has the signature "6", so nothing is found.
        Assert.Empty(da.WczytajKsiazkiNieWycofaneWgNrInw(6, out nr).V_ksiazki);
        Assert.Null(nr);
    }

    [Fact]
    public void KsiazkiWycofane() { Wypozyczenia(); Assert.Equal("4, 5", Nr(da.WczytajKsiazkiWycofane().V_ksiazki)); }

    [Fact]
    public void KsiazkiWypozyczone() { Wypozyczenia(); Assert.Equal("1, 2, 4", Nr(da.WczytajKsiazkiWypozyczone().V_ksiazki)); }

    [Fact]
    public void KsiazkiPrzetrzymane() { Wypozyczenia(); Assert.Equal("1, 4", Nr(da.WczytajKsiazkiPrzetrzymane().V_ksiazki)); }
}
