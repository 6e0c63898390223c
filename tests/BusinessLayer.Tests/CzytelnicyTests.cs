/*
 * Checks the reader queries of DataAccess against four readers whose loans are in different
 * states. Each test builds the same data with Czytelnicy, calls one query and compares the
 * surnames it returns. The expected strings show the search rules: a match starts at the beginning
 * of a field, ignores case (Polish letters included), and treats null and empty criteria as no
 * criterion. Other tests cover the type filter, inactivity, reading and updating one reader, and a
 * reader's history.
 */
using System.Data;
using System.Linq;
using PririMex.Biblioteka;
using Xunit;

// Readers: the searches, one reader, the history.
public class CzytelnicyTests : TestBazy
{
    private int typ, kowalski, nowak, kowalczyk, zajac;

    // C1 Kowalski (student) has an overdue loan, C2 Nowak a current one from 300 days ago;
    // C3 Kowalczyk never borrowed, C4 Zając last borrowed 400 days ago.
    private void Czytelnicy()
    {
        // Slownik writes two reader types. typ is given to Kowalski and typ - 1 to Nowak, and the
        // type test confirms this by finding Nowak with typ - 1.
        typ = Slownik("T_typy_czytelnikow", da.AktualizujTypyCzytelnikow, "pracownik", "student");
        kowalski = Czytelnik("Kowalski", "pesel", "80010112345", "nr_dokumentu", "ABC123", "typ_czytelnika_id", typ);
        nowak = Czytelnik("Nowak", "imie", "Anna", "typ_czytelnika_id", typ - 1);
        kowalczyk = Czytelnik("Kowalczyk", "imie", "Ewa");
        zajac = Czytelnik("Zając", "imie", "Piotr");
        int v3 = Wolumin(3);
        Wypozycz(kowalski, Wolumin(1), 30, -1);
        Wypozycz(nowak, Wolumin(2), 300, 10);
        Wypozycz(zajac, v3, 400, -370);
        // Returning Zając's volume leaves Zając as the only one of the borrowers with no current
        // loan.
        Zwroc(v3);
    }

    private static string Nazwiska(DataTable t) { return Kolumna(t, "nazwisko"); }

    [Fact]
    public void CzytelnicyZWypozyczeniami()
    {
        Czytelnicy();
        // Only Kowalski and Nowak still hold a loan.
        Assert.Equal("Kowalski, Nowak", Nazwiska(da.WczytajCzytelnikowZWypozyczeniami(null, null, null, null, null).V_czytelnicy_z_wypozyczeniami));
        Assert.Equal("Nowak", Nazwiska(da.WczytajCzytelnikowZWypozyczeniami("now", "", "", "", "").V_czytelnicy_z_wypozyczeniami));
    }

    [Fact]
    public void CzytelnicyZZaleglosciami()
    {
        Czytelnicy();
        // Only Kowalski's loan is past its due date.
        Assert.Equal("Kowalski", Nazwiska(da.WczytajCzytelnikowZWZaleglosciami("", "", "", "", "").V_czytelnicy_z_zaleglosciami));
    }

    [Fact]
    public void CzytelnicyWgKryteriowOdPoczatkuBezWzgleduNaWielkoscLiter()
    {
        Czytelnicy();
        string Szukaj(string n = null, string i = null, string nr = null, string p = null, string d = null)
        {
            return Nazwiska(da.WczytajCzytelnikow(n, i, nr, p, d, null).V_czytelnicy);
        }
        // Empty strings count as no criterion, so all four readers come back, in surname order.
        Assert.Equal("Kowalczyk, Kowalski, Nowak, Zając", Szukaj(i: "", p: ""));
        Assert.Equal("Kowalczyk, Kowalski", Szukaj("KOWAL"));
        // Upper-case Ą still matches ą, so the case-insensitive match covers Polish letters.
        Assert.Equal("Zając", Szukaj("ZAJĄ"));
        // A match must start at the beginning of the field, so owal, which occurs inside Kowalski,
        // finds nobody.
        Assert.Equal("", Szukaj("owal"));
        Assert.Equal("Nowak", Szukaj(i: "an"));
        // The lower-case c4 finds Zając, the fourth reader written, so reader numbers also match
        // regardless of case.
        Assert.Equal("Zając", Szukaj(nr: "c4"));
        Assert.Equal("Kowalski", Szukaj(p: "8001"));
        Assert.Equal("Kowalski", Szukaj(d: "abc"));
    }

    [Fact]
    public void CzytelnicyWgKryteriowITypu()
    {
        Czytelnicy();
        // Criteria and type combine: kowal alone matches Kowalczyk and Kowalski, and the type
        // keeps only Kowalski.
        Assert.Equal("Kowalski", Nazwiska(da.WczytajCzytelnikow("kowal", null, null, null, null, typ).V_czytelnicy));
        Assert.Equal("Nowak", Nazwiska(da.WczytajCzytelnikow(null, null, null, null, null, typ - 1).V_czytelnicy));
    }

    /// <summary>
    /// Kowalczyk never borrowed and Zając's only loan dates from 400 days ago. Nowak's loan is
    /// still current, so Nowak is not listed.
    /// </summary>
    [Fact]
    public void CzytelnicyNieaktywniOdRoku() { Czytelnicy(); Assert.Equal("Kowalczyk, Zając", Nazwiska(da.WczytajCzytelnikowNieaktywnych().V_czytelnicy)); }

    [Fact]
    public void CzytelnikWgId() { Czytelnicy(); Assert.Equal("Nowak", Assert.Single(da.PobierzCzytelnika(nowak).T_czytelnicy).nazwisko); }

    [Fact]
    public void CzytelnikWgNumeru() { Czytelnicy(); Assert.Equal(kowalczyk, Assert.Single(da.PobierzCzytelnikaWgNumeru("C3").T_czytelnicy).czytelnik_id); }

    [Fact]
    public void CzytelnikIJegoWypozyczenia()
    {
        Czytelnicy();
        // Zając's returned loan still comes back, so this query is not limited to current loans.
        BDataSet ds = da.PobierzCzytelnikaIWypozyczenia(zajac);
        Assert.Equal("Zając", Assert.Single(ds.T_czytelnicy).nazwisko);
        Assert.Equal(zajac, Assert.Single(ds.T_wypozyczenia).czytelnik_id);
    }

    [Fact]
    public void AktualizacjaCzytelnika()
    {
        Czytelnicy();
        BDataSet ds = da.PobierzCzytelnika(kowalczyk);
        // The row changed in the set is written by AktualizujDaneCzytelnika, and a fresh read
        // confirms it.
        ds.T_czytelnicy[0]["adres_email"] = "ewa@example.com";
        da.AktualizujDaneCzytelnika(ds);
        Assert.Equal("ewa@example.com", da.PobierzCzytelnika(kowalczyk).T_czytelnicy[0].adres_email);
    }

    [Fact]
    public void HistoriaCzytelnika()
    {
        Czytelnicy();
        int v = Wolumin(9, "tytul", "Faraon");
        // A second loan for Kowalski, already returned, gives a history that lists Faraon before
        // Lalka.
        Wypozycz(kowalski, v, 60, -50);
        Zwroc(v);
        var h = da.PobierzHistorieCzytelnika(kowalski).V_wypozyczenia;
        Assert.Equal(new[] { "Faraon", "Lalka" }, h.Select(w => w.tytul));
        // DataTable.Select with jest_zaleglosc = 1 keeps only Lalka, so the returned Faraon is not
        // flagged.
        Assert.Equal("Lalka", ((BDataSet.V_wypozyczeniaRow)Assert.Single(h.Select("jest_zaleglosc = 1"))).tytul);
    }
}
