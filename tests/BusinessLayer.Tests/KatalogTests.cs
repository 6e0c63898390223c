/*
 * Tests for volumes, UKD classes and users that seed rows through the TestBazy helpers, read them
 * back with the matching Pobierz call and compare. Changes are saved by passing a whole BDataSet,
 * with its added, modified and deleted rows, to an Aktualizuj call. A second Pobierz call then
 * shows what reached the database. Kolumna sorts the values it joins, so results do not depend on
 * the order of the returned rows.
 */
using System;
using System.Data;
using System.Linq;
using PririMex.Biblioteka;
using Xunit;

// Volumes, UKD classes and users.
public class KatalogTests : TestBazy
{
    /// <summary>
    /// Only volume 2 carries the title set here, so the single row returned proves the lookup
    /// matched inventory number 2 and not volume 1.
    /// </summary>
    [Fact]
    public void WoluminWgNrInwentarzowego() { Wolumin(1); Wolumin(2, "tytul", "Faraon"); Assert.Equal("Faraon", Assert.Single(da.PobierzWoluminWgNrInwentarzowego(2).T_ksiazki)["tytul"]); }

    /// <summary>
    /// Signature matching is exact: "82-3" does not pick up volume 2, whose signature "82-31" only
    /// starts with it.
    /// </summary>
    [Fact]
    public void WoluminWgSygnatury() { Wolumin(1, "sygnatura", "82-3"); Wolumin(2, "sygnatura", "82-31"); Assert.Equal(1, Assert.Single(da.PobierzWoluminWgSygnatury("82-3").T_ksiazki)["nr_inwentarzowy"]); }

    /// <summary>
    /// Wolumin returns the generated ksiazka_id, which differs from the inventory number, so this
    /// checks the lookup by key and not by number.
    /// </summary>
    [Fact]
    public void WoluminWgId() { Wolumin(1); int id = Wolumin(2); Assert.Equal(2, Assert.Single(da.PobierzWoluminWgId(id).T_ksiazki)["nr_inwentarzowy"]); }

    [Fact]
    public void AktualizacjaWoluminow()
    {
        Wolumin(1); Wolumin(2);
        BDataSet ds = da.PobierzWoluminy();
        // Both seeded volumes have the title "Lalka", so whichever row comes first, one edit and
        // one delete leave one "Emancypantki" and the added "Faraon".
        ds.T_ksiazki[0]["tytul"] = "Emancypantki";
        ds.T_ksiazki[1].Delete();
        Wiersz(ds.T_ksiazki, "nr_inwentarzowy", 3, "tytul", "Faraon", "data_nabycia", new DateTime(2001, 2, 3));
        // One call saves the modified, the deleted and the added row together.
        da.AktualizujWoluminy(ds);
        Assert.Equal("Emancypantki, Faraon", Kolumna(da.PobierzWoluminy().T_ksiazki, "tytul"));
        // The acquisition date written with the new row reads back unchanged.
        Assert.Equal(new DateTime(2001, 2, 3), da.PobierzWoluminWgNrInwentarzowego(3).T_ksiazki[0]["data_nabycia"]);
    }

    [Fact]
    public void TylkoAktualizacjaZIdentyfikatoremOdczytujeNowyKlucz()
    {
        var ds = new BDataSet();
        DataRow a = Wiersz(ds.T_ksiazki, "nr_inwentarzowy", 1), b = Wiersz(ds.T_ksiazki, "nr_inwentarzowy", 2);
        // Saving row b alone writes its generated key back into it, while row a, not passed, stays
        // Added.
        da.AktualizujWoluminWithIdentity((BDataSet.T_ksiazkiRow)b);
        Assert.Equal(DataRowState.Added, a.RowState);
        // The batch update then inserts row a only; the count of 2 below shows b was not inserted
        // a second time.
        da.AktualizujWoluminy(ds);
        // The batch update does not copy the generated key into row a, which keeps its value -1.
        Assert.Equal(-1, a["ksiazka_id"]);
        Assert.Equal(2, da.PobierzWoluminWgId((int)b["ksiazka_id"]).T_ksiazki[0]["nr_inwentarzowy"]);
        Assert.Equal(2, da.PobierzWoluminy().T_ksiazki.Count);
    }

    // UKD classes 82 and 821.162.1; returns their ids.
    private int[] Ukd()
    {
        var ds = new BDataSet();
        Wiersz(ds.T_ukd, "symbol", "82", "opis", "Literatura");
        Wiersz(ds.T_ukd, "symbol", "821.162.1", "opis", "Literatura polska");
        // The ids are read from the dataset that AktualizujUKDs returns, so index 1 is the id of
        // the second row added, 821.162.1.
        return da.AktualizujUKDs(ds).T_ukd.Rows.Cast<DataRow>().Select(r => (int)r["ukd_id"]).ToArray();
    }

    [Fact]
    public void UkdWgSymbolu() { Ukd(); Assert.Equal("Literatura", Assert.Single(da.PobierzUKDWgSymbolu("82").T_ukd)["opis"]); }

    [Fact]
    public void UkdWgId() { Assert.Equal("821.162.1", Assert.Single(da.PobierzUKD(Ukd()[1]).T_ukd)["symbol"]); }

    [Fact]
    public void WszystkieUkd() { Ukd(); Assert.Equal("82, 821.162.1", Kolumna(da.PobierzUKDs().T_ukd, "symbol")); }

    [Fact]
    public void AktualizacjaUkd()
    {
        Ukd();
        // Only class 82 is loaded and edited, so the save leaves the description of 821.162.1 as
        // it was.
        BDataSet ds = da.PobierzUKDWgSymbolu("82");
        ds.T_ukd[0]["opis"] = "Literatura piękna";
        da.AktualizujUKDs(ds);
        Assert.Equal("Literatura piękna, Literatura polska", Kolumna(da.PobierzUKDs().T_ukd, "opis"));
    }

    private void Uzytkownicy()
    {
        var ds = new BDataSet();
        Wiersz(ds.T_users, "nazwa", "admin", "haslo", "tajne");
        Wiersz(ds.T_users, "nazwa", "jan", "haslo", "x");
        da.AktualizujUzytkownikow(ds);
    }

    [Fact]
    public void UzytkownikWgNazwy() { Uzytkownicy(); Assert.Equal("tajne", Assert.Single(da.PobierzUzytkownikaWgNazwy("admin").T_users)["haslo"]); }

    [Fact]
    public void WszyscyUzytkownicy() { Uzytkownicy(); Assert.Equal("admin, jan", Kolumna(da.PobierzUzytkownikow().T_users, "nazwa")); }

    [Fact]
    public void AktualizacjaUzytkownikow()
    {
        Uzytkownicy();
        BDataSet ds = da.PobierzUzytkownikow();
        // DataTable.Select takes a filter expression; the name is quoted as a string literal.
        ds.T_users.Select("nazwa = 'admin'")[0]["haslo"] = "nowe";
        ds.T_users.Select("nazwa = 'jan'")[0].Delete();
        da.AktualizujUzytkownikow(ds);
        // After the edit and the delete, one user is left, and it has the new password.
        Assert.Equal("nowe", Assert.Single(da.PobierzUzytkownikow().T_users)["haslo"]);
    }
}
