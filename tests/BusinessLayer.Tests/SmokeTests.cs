using System;
using BusinessLayer;
using Npgsql;
using PririMex.Biblioteka;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Smoke()
    {
        var da = new DataAccess<NpgsqlConnection>();
        var ds = new BDataSet();
        var r = ds.T_czytelnicy.NewRow();
        r["nr_czytelnika"] = "A1"; r["imie"] = "Jan"; r["nazwisko"] = "Kowalski";
        ds.T_czytelnicy.Rows.Add(r);
        da.AktualizujDaneCzytelnika(ds);
        Console.WriteLine("id after insert: " + r["czytelnik_id"]);
        var k = ds.T_ksiazki.NewRow(); k["nr_inwentarzowy"] = 5; k["autor"]="Prus"; k["tytul"]="Lalka"; k["sygnatura"]="123";
        ds.T_ksiazki.Rows.Add(k);
        da.AktualizujWoluminWithIdentity((BDataSet.T_ksiazkiRow)k);
        Console.WriteLine("ksiazka id: " + k["ksiazka_id"]);
        da.WypozyczWolumin((int)r["czytelnik_id"], (int)k["ksiazka_id"], DateTime.Now.AddDays(-30), DateTime.Today.AddDays(-2), ds);
        var h = da.PobierzHistorieCzytelnika((int)r["czytelnik_id"]);
        Assert.Equal(1, h.V_wypozyczenia.Select("jest_zaleglosc = 1").Length);
        Assert.Equal(6, da.GenerujNumerInwentarzowy());
        int? n; var s = da.WczytajKsiazkiNieWycofaneWgNrInw(123, out n);
        Assert.Equal(5, n);
        Assert.Equal(1, da.UstalAktualnaLiczbaZaleglosci());
        Assert.Equal(1, da.WczytajCzytelnikow("kow", null, null, null, null, null).V_czytelnicy.Count);
        Assert.Equal(1, da.WczytajKsiazkiNieWycofaneDynamicznie("pru", null, null, null, null, 0, 0).V_ksiazki.Count);
        Assert.Equal(-1, da.UstalMaksymalnyNumerUbytku());
        var w = da.PobierzAktualneWypozyczenieWgKsiazkaId((int)k["ksiazka_id"]);
        da.ZwrocWoluminTeraz(w);
        Assert.Equal(0, da.UstalAktualnaLiczbaWypozyczen());
        Assert.Equal(0m, da.UstalWartoscKsiegozbioruPo1994());
    }
}
