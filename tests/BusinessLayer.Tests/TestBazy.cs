using System;
using System.Data;
using System.Linq;
using BibliotekaDataAccess;
using BusinessLayer;
using Npgsql;
using PririMex.Biblioteka;
using Xunit;

// The tests share one database.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on empty tables and writes its own data through DataAccess.
public abstract class TestBazy
{
    protected readonly DataAccess<NpgsqlConnection> da = new DataAccess<NpgsqlConnection>();
    protected static readonly DateTime Dzis = DateTime.Today;
    private int _numer;

    protected TestBazy()
    {
        Sql("TRUNCATE t_wypozyczenia, t_ksiazki, t_czytelnicy, t_users, t_ukd, t_typy_czytelnikow, t_lokalizacje,"
            + " t_tematyki, t_typy_publikacji, t_stany, t_powody_ubytkowania RESTART IDENTITY CASCADE");
    }

    protected static object Sql(string sql, params object[] args)
    {
        using (var c = new NpgsqlConnection(Polaczenie.ConnectionString))
        using (var cmd = new NpgsqlCommand(sql, c))
        {
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
            c.Open();
            return cmd.ExecuteScalar();
        }
    }

    // Adds a row from column/value pairs (a later pair wins).
    protected static DataRow Wiersz(DataTable t, params object[] kv)
    {
        DataRow r = t.NewRow();
        for (int i = 0; i < kv.Length; i += 2) r[(string)kv[i]] = kv[i + 1] ?? DBNull.Value;
        t.Rows.Add(r);
        return r;
    }

    // A reader numbered C1, C2, ... in the order of the calls; returns its id.
    protected int Czytelnik(string nazwisko, params object[] kv)
    {
        var ds = new BDataSet();
        DataRow r = Wiersz(ds.T_czytelnicy, new object[] { "nr_czytelnika", "C" + ++_numer, "imie", "Jan", "nazwisko", nazwisko }.Concat(kv).ToArray());
        da.AktualizujDaneCzytelnika(ds);
        return (int)r["czytelnik_id"];
    }

    // A volume (Prus, "Lalka", signature S + number); returns its id.
    protected int Wolumin(int nr, params object[] kv)
    {
        DataRow r = Wiersz(new BDataSet().T_ksiazki, new object[] { "nr_inwentarzowy", nr, "autor", "Prus", "tytul", "Lalka", "sygnatura", "S" + nr }.Concat(kv).ToArray());
        return (int)da.AktualizujWoluminWithIdentity((BDataSet.T_ksiazkiRow)r)["ksiazka_id"];
    }

    // Lends a volume dniTemu days ago, due in terminZa days (negative: in the past).
    protected void Wypozycz(int czytelnik, int wolumin, int dniTemu, int terminZa)
    {
        da.WypozyczWolumin(czytelnik, wolumin, Dzis.AddDays(-dniTemu), Dzis.AddDays(terminZa), new BDataSet());
    }

    protected void Zwroc(int wolumin) { da.ZwrocWoluminTeraz(da.PobierzAktualneWypozyczenieWgKsiazkaId(wolumin)); }

    // Adds entries to a dictionary table through its update call; returns the last id.
    protected static int Slownik(string tabela, Func<BDataSet, BDataSet> aktualizuj, params string[] nazwy)
    {
        var ds = new BDataSet();
        DataRow r = null;
        foreach (string n in nazwy) r = Wiersz(ds.Tables[tabela], "nazwa", n);
        aktualizuj(ds);
        return (int)r[0];
    }

    // T_stany has no update call in DataAccess.
    protected static int Stan(string nazwa) { return (int)Sql("INSERT INTO t_stany (nazwa) VALUES (@p0) RETURNING stan_id", nazwa); }

    // The values of a column as text, sorted, joined with ", ".
    protected static string Kolumna(DataTable t, string kolumna)
    {
        return string.Join(", ", t.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[kolumna])).OrderBy(s => s, StringComparer.Ordinal));
    }
}
