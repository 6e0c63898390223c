/*
 * Moves data between PostgreSQL, through Npgsql, and the tables of BDataSet. Every adapter derives
 * from BTableAdapter, which owns one connection and turns call arguments into parameters named p0,
 * p1, and so on for the SQL a subclass passes. Wypelnij fills a table, and Wartosc reads a single
 * value. Zapisz writes a table's changes back with INSERT, UPDATE and DELETE commands built from
 * that table's own columns and primary key. The view adapters build SQL from search criteria,
 * QueriesTableAdapter returns counts and sums, and the TTableAdapter subclasses supply a T_
 * table's name and key for fills and updates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Npgsql;

namespace PririMex.Biblioteka.BDataSetTableAdapters
{
    /// <summary>
    /// Base of the table adapters: each one has its own connection, built from the setting in
    /// BibliotekaDataAccess.Polaczenie. Arguments are passed to the SQL as @p0, @p1, ...
    /// A fill adds rows to the table, or refreshes rows with the same key; it does not clear it.
    /// </summary>
    public abstract class BTableAdapter : IDisposable
    {
        /// <summary>
        /// The connection string is read once, when the adapter is constructed; the connection is
        /// opened only for the length of each call.
        /// </summary>
        private readonly NpgsqlConnection _connection = new NpgsqlConnection(BibliotekaDataAccess.Polaczenie.ConnectionString);

        private NpgsqlCommand Polecenie(string sql, object[] args)
        {
            // The n-th argument becomes parameter "p" + n, matching @p{n} in the SQL, so args must
            // follow the placeholders in order. For args (5, "abc"), @p0 is 5 and @p1 is "abc". A
            // null argument is sent as DBNull.Value, that is, SQL NULL.
            var cmd = new NpgsqlCommand(sql, _connection);
            for (int i = 0; i < args.Length; i++)
            {
                cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }

        protected int Wypelnij(DataTable table, string sql, params object[] args)
        {
            // Fill opens the closed connection and closes it again when it is done, so no explicit
            // Open is needed here. The returned count is the number of rows added or refreshed.
            using (var da = new NpgsqlDataAdapter(Polecenie(sql, args)))
            {
                return da.Fill(table);
            }
        }

        protected object Wartosc(string sql, params object[] args)
        {
            using (var cmd = Polecenie(sql, args))
            {
                // Unlike Fill, ExecuteScalar needs an open connection. The finally block closes it
                // even when the query fails, so the adapter can run its next call.
                _connection.Open();
                try
                {
                    object wynik = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when the query returns no rows and DBNull when the
                    // first value is SQL NULL; both become null here.
                    return wynik is DBNull ? null : wynik;
                }
                finally
                {
                    _connection.Close();
                }
            }
        }

        /// <summary>
        /// Writes the added, changed and deleted rows to the table of the same name, by its
        /// primary key. With odswiezKlucz an insert reads the new key back into the row.
        /// </summary>
        protected int Zapisz(DataTable table, DataRow[] rows, bool odswiezKlucz)
        {
            // The table must have a primary key, which the T_ tables get in BDataSet; otherwise
            // PrimaryKey[0] throws. Every other column is written, in column order. For T_stany
            // the commands are INSERT INTO T_stany (nazwa) VALUES (@nazwa) RETURNING stan_id, then
            // UPDATE T_stany SET nazwa = @nazwa WHERE stan_id = @stan_id, and DELETE FROM T_stany
            // WHERE stan_id = @stan_id. PostgreSQL folds the unquoted name to lower case, so
            // T_stany reaches t_stany.
            string klucz = table.PrimaryKey[0].ColumnName;
            var kolumny = new List<string>();
            foreach (DataColumn c in table.Columns)
            {
                if (c.ColumnName != klucz) kolumny.Add(c.ColumnName);
            }
            using (var da = new NpgsqlDataAdapter())
            {
                // The key column is left out of the INSERT, so the temporary negative key is never
                // sent to the database.
                da.InsertCommand = Parametry(new NpgsqlCommand(string.Format("INSERT INTO {0} ({1}) VALUES (@{2}){3}", table.TableName,
                    string.Join(", ", kolumny), string.Join(", @", kolumny), odswiezKlucz ? " RETURNING " + klucz : ""), _connection), kolumny);
                // FirstReturnedRecord copies the RETURNING value into the row's key column,
                // replacing its negative key. With None, the row keeps its negative key in memory.
                da.InsertCommand.UpdatedRowSource = odswiezKlucz ? UpdateRowSource.FirstReturnedRecord : UpdateRowSource.None;
                da.UpdateCommand = Parametry(new NpgsqlCommand(string.Format("UPDATE {0} SET {1} WHERE {2} = @{2}", table.TableName,
                    string.Join(", ", kolumny.ConvertAll(k => k + " = @" + k)), klucz), _connection), kolumny);
                da.DeleteCommand = new NpgsqlCommand(string.Format("DELETE FROM {0} WHERE {1} = @{1}", table.TableName, klucz), _connection);
                foreach (var cmd in new[] { da.UpdateCommand, da.DeleteCommand })
                {
                    // The key is bound from the Original version. A deleted row has only that
                    // version, and an update then finds the row by the key it was read with.
                    cmd.Parameters.Add(new NpgsqlParameter(klucz, DbType.Int32) { SourceColumn = klucz, SourceVersion = DataRowVersion.Original });
                }
                // With rows null, every changed row of the table is written; otherwise only the
                // given rows are. The adapter accepts the changes of each row it writes. An UPDATE
                // or DELETE that affects no row raises DBConcurrencyException.
                return rows == null ? da.Update(table) : da.Update(rows);
            }
        }

        private static NpgsqlCommand Parametry(NpgsqlCommand cmd, List<string> kolumny)
        {
            foreach (string k in kolumny)
            {
                // No type is given, so Npgsql infers one from each row value; SourceColumn ties
                // the parameter to the column of the same name.
                cmd.Parameters.Add(new NpgsqlParameter { ParameterName = k, SourceColumn = k });
            }
            return cmd;
        }

        /// <summary>
        /// Search over a view of volumes that are not withdrawn: author, title and signature by
        /// their beginning (author and title anywhere in the text), every word of kluczowe in the
        /// keywords and no word of notkluczowe; a type or subject of 0 or less means any.
        /// </summary>
        protected int SzukajWoluminow(DataTable table, string widok, string autor, string tytul, string kluczowe,
            string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            // Example: autor "ab", kluczowe "x, y" and typPublikacji 3 give WHERE NOT wycofana AND
            // autor ILIKE @p0 AND slowa_kluczowe ILIKE @p1 AND slowa_kluczowe ILIKE @p2 AND
            // typ_publikacji_id = @p3. The arguments are "%ab%", "%x%", "%y%" and 3.
            var sql = new StringBuilder("SELECT * FROM " + widok + " WHERE NOT wycofana");
            var args = new List<object>();
            Warunek(sql, args, "autor ILIKE", autor, "%{0}%");
            Warunek(sql, args, "tytul ILIKE", tytul, "%{0}%");
            Warunek(sql, args, "sygnatura ILIKE", sygnatura, "{0}%");
            foreach (string slowo in Slowa(kluczowe))
            {
                Warunek(sql, args, "slowa_kluczowe ILIKE", slowo, "%{0}%");
            }
            foreach (string slowo in Slowa(notkluczowe))
            {
                // coalesce lets volumes without keywords through, because a null slowa_kluczowe
                // would make NOT ILIKE yield null, and a null condition drops the row.
                Warunek(sql, args, "coalesce(slowa_kluczowe, '') NOT ILIKE", slowo, "%{0}%");
            }
            // The > 0 tests are needed because Warunek skips only null and empty values, not 0.
            if (typPublikacji > 0) Warunek(sql, args, "typ_publikacji_id =", typPublikacji, "{0}");
            if (tematykaPublikacji > 0) Warunek(sql, args, "tematyka_id =", tematykaPublikacji, "{0}");
            return Wypelnij(table, sql.ToString(), args.ToArray());
        }

        private static void Warunek(StringBuilder sql, List<object> args, string warunek, object wartosc, string wzor)
        {
            if (wartosc == null || wartosc.Equals(""))
            {
                return;
            }
            // The placeholder number is args.Count, so the placeholders run p0, p1, and so on
            // without gaps whichever criteria are skipped, in step with the names Polecenie gives.
            sql.AppendFormat(" AND {0} @p{1}", warunek, args.Count);
            // Only strings go through wzor: "ab" with "{0}%" becomes "ab%". Numbers are passed as
            // they are, so the parameter keeps its int type.
            args.Add(wartosc is string ? string.Format(wzor, wartosc) : wartosc);
        }

        private static string[] Slowa(string tekst)
        {
            // Splits on spaces, commas and semicolons and drops empty pieces, so "a,, b;" gives
            // "a" and "b". Null or blank text gives no words and therefore no condition.
            return (tekst ?? "").Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Condition on the five reader criteria; an empty criterion matches every reader.
        /// </summary>
        protected const string KryteriaCzytelnika = "coalesce(nazwisko, '') ILIKE @p0 || '%' AND coalesce(imie, '') ILIKE @p1 || '%' AND nr_czytelnika ILIKE @p2 || '%'"
            + " AND coalesce(pesel, '') ILIKE @p3 || '%' AND coalesce(nr_dokumentu, '') ILIKE @p4 || '%'";

        protected int WypelnijCzytelnikow(DataTable table, string widok, string nazwisko, string imie, string numer, string pesel, string nrDokumentu)
        {
            return Wypelnij(table, "SELECT * FROM " + widok + " WHERE " + KryteriaCzytelnika, nazwisko ?? "", imie ?? "", numer ?? "", pesel ?? "", nrDokumentu ?? "");
        }

        public void Dispose()
        {
            // Releases the connection created with this adapter.
            _connection.Dispose();
        }
    }

    public class V_autorzyTableAdapter : BTableAdapter
    {
        public int Fill(DataTable t) { return Wypelnij(t, "SELECT autor FROM v_autorzy ORDER BY autor"); }
    }

    public class V_tytulyTableAdapter : BTableAdapter
    {
        public int Fill(DataTable t) { return Wypelnij(t, "SELECT tytul FROM v_tytuly ORDER BY tytul"); }
    }

    public class V_wydawcyTableAdapter : BTableAdapter
    {
        public int Fill(DataTable t) { return Wypelnij(t, "SELECT wydawca FROM v_wydawcy ORDER BY wydawca"); }
    }

    public class V_nazwiskaTableAdapter : BTableAdapter
    {
        public int Fill(DataTable t) { return Wypelnij(t, "SELECT nazwisko FROM v_nazwiska ORDER BY nazwisko"); }
    }

    public class V_wypozyczeniaTableAdapter : BTableAdapter
    {
        /// <summary>
        /// Open loans are those with no return date, listed earliest due date first.
        /// </summary>
        public int FillByActWypozyczenia(DataTable t) { return Wypelnij(t, "SELECT * FROM v_wypozyczenia WHERE data_zwrotu IS NULL ORDER BY przewidywana_data_zwrotu"); }

        public int FillByZaleglosci(DataTable t) { return Wypelnij(t, "SELECT * FROM v_wypozyczenia WHERE jest_zaleglosc = 1 ORDER BY przewidywana_data_zwrotu"); }

        public int FillByHistoriaCzytelnika(DataTable t, int czytelnikId)
        {
            return Wypelnij(t, "SELECT * FROM v_wypozyczenia WHERE czytelnik_id = @p0 ORDER BY data_wypozyczenia", czytelnikId);
        }
    }

    public class V_NajaktywniejsiCzytelnicyTableAdapter : BTableAdapter
    {
        public int Fill(DataTable t, DateTime odKiedy)
        {
            // count(*) is bigint in PostgreSQL, and ::int makes liczba_wypozyczen an int column.
            // odKiedy is inclusive, so loans made on or after it count.
            return Wypelnij(t, "SELECT czytelnik_id, nr_czytelnika, imie, nazwisko, count(*)::int AS liczba_wypozyczen FROM v_wypozyczenia"
                + " WHERE data_wypozyczenia >= @p0 GROUP BY czytelnik_id, nr_czytelnika, imie, nazwisko ORDER BY liczba_wypozyczen DESC, nazwisko", odKiedy);
        }
    }

    /// <summary>
    /// Volumes of one view that are not withdrawn: by inventory number, and by the dynamic search.
    /// </summary>
    public abstract class WoluminyTableAdapter : BTableAdapter
    {
        private readonly string _widok;

        /// <summary>
        /// widok is a view name put directly into the SQL of both methods.
        /// </summary>
        protected WoluminyTableAdapter(string widok)
        {
            _widok = widok;
        }

        public int FillByNrInwNieWycofana(DataTable t, int nr) { return Wypelnij(t, "SELECT * FROM " + _widok + " WHERE nr_inwentarzowy = @p0 AND NOT wycofana", nr); }

        public int DynamicFill(DataTable t, string autor, string tytul, string kluczowe, string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            return SzukajWoluminow(t, _widok, autor, tytul, kluczowe, notkluczowe, sygnatura, typPublikacji, tematykaPublikacji);
        }
    }

    public class V_ksiazki_do_zwrotuTableAdapter : WoluminyTableAdapter { public V_ksiazki_do_zwrotuTableAdapter() : base("v_ksiazki_do_zwrotu") { } }

    public class V_ksiazki_przetrzymaneTableAdapter : WoluminyTableAdapter { public V_ksiazki_przetrzymaneTableAdapter() : base("v_ksiazki_przetrzymane") { } }

    public class V_ksiazkiTableAdapter : WoluminyTableAdapter
    {
        public V_ksiazkiTableAdapter() : base("v_ksiazki") { }

        public int FillBySygnaturaNieWycofana(DataTable t, string sygnatura)
        {
            return Wypelnij(t, "SELECT * FROM v_ksiazki WHERE sygnatura = @p0 AND NOT wycofana ORDER BY ksiazka_id", sygnatura);
        }

        public int FillByWycofane(DataTable t) { return Wypelnij(t, "SELECT * FROM v_ksiazki WHERE wycofana ORDER BY nr_inwentarzowy"); }

        public int FillByWypozyczone(DataTable t) { return Wypelnij(t, "SELECT * FROM v_ksiazki WHERE wypozyczona ORDER BY nr_inwentarzowy"); }

        public int FillByPrzetrzymane(DataTable t) { return Wypelnij(t, "SELECT * FROM v_ksiazki WHERE przetrzymana ORDER BY nr_inwentarzowy"); }
    }

    public class V_czytelnicy_z_wypozyczeniamiTableAdapter : BTableAdapter
    {
        public int FillByNieZwrocone(DataTable t, string nazwisko, string imie, string numer, string pesel, string nrDokumentu)
        {
            return WypelnijCzytelnikow(t, "v_czytelnicy_z_wypozyczeniami", nazwisko, imie, numer, pesel, nrDokumentu);
        }
    }

    public class V_czytelnicy_z_zaleglosciamiTableAdapter : BTableAdapter
    {
        public int FillByPrzetrzymane(DataTable t, string nazwisko, string imie, string numer, string pesel, string nrDokumentu)
        {
            return WypelnijCzytelnikow(t, "v_czytelnicy_z_zaleglosciami", nazwisko, imie, numer, pesel, nrDokumentu);
        }
    }

    public class V_czytelnicyTableAdapter : BTableAdapter
    {
        public int FillBy(DataTable t, string nazwisko, string imie, string numer, string pesel, string nrDokumentu, int? typ, int? typ2)
        {
            // typ only decides whether the type filter applies, and @p5 is cast to int so it has a
            // type when null; typ2 gives the type to match. With typ null, every type is returned.
            // With typ 2 and typ2 2, only type 2 is returned. With typ set and typ2 null, no rows
            // come back, because = NULL is never true.
            return Wypelnij(t, "SELECT * FROM v_czytelnicy WHERE " + KryteriaCzytelnika + " AND (@p5::int IS NULL OR typ_czytelnika_id = @p6)",
                nazwisko ?? "", imie ?? "", numer ?? "", pesel ?? "", nrDokumentu ?? "", typ, typ2);
        }

        public int FillByNieaktywni(DataTable t) { return Wypelnij(t, "SELECT * FROM v_czytelnicy WHERE nieaktywny ORDER BY nazwisko"); }
    }

    /// <summary>
    /// Single-value queries; each returns null when the query gives no value.
    /// </summary>
    public class QueriesTableAdapter : BTableAdapter
    {
        private int? Liczba(string sql, params object[] args)
        {
            object wynik = Wartosc(sql, args);
            // count(*) comes back as a 64-bit number, so Convert.ToInt32 is used rather than a
            // cast. count is never NULL, so the count methods return a number whenever the query
            // runs.
            return wynik == null ? (int?)null : Convert.ToInt32(wynik);
        }

        public int? ExistDictLokalizacja(int id) { return Liczba("SELECT count(*) FROM t_ksiazki WHERE lokalizacja_id = @p0", id); }
        public int? ExistDictTematyka(int id) { return Liczba("SELECT count(*) FROM t_ksiazki WHERE tematyka_id = @p0", id); }
        public int? ExistDictTypPublikacji(int id) { return Liczba("SELECT count(*) FROM t_ksiazki WHERE typ_publikacji_id = @p0", id); }
        public int? ExistDictTypCzytelnika(int id) { return Liczba("SELECT count(*) FROM t_czytelnicy WHERE typ_czytelnika_id = @p0", id); }
        public int? ExistDictPowodUbytkowania(int id) { return Liczba("SELECT count(*) FROM t_ksiazki WHERE powod_ubytkowania_id = @p0", id); }
        /// <summary>
        /// The unboxing cast needs the value to come back as a short. The result is null when no
        /// volume has a numer_ubytku.
        /// </summary>
        public short? MaxNumerUbytku() { return (short?)Wartosc("SELECT max(numer_ubytku) FROM t_ksiazki"); }
        public int? ActLiczbaWypozyczen() { return Liczba("SELECT count(*) FROM t_wypozyczenia WHERE data_zwrotu IS NULL"); }
        public int? LiczbaNieterminowychZwrotow() { return Liczba("SELECT count(*) FROM t_wypozyczenia WHERE data_zwrotu::date > przewidywana_data_zwrotu::date"); }
        public int? LiczbaKsiazek() { return Liczba("SELECT count(*) FROM t_ksiazki"); }
        public int? LiczbaKsiazekWycofanych() { return Liczba("SELECT count(*) FROM v_ksiazki WHERE wycofana"); }
        public int? LiczbaCzytelnikow() { return Liczba("SELECT count(*) FROM t_czytelnicy"); }
        public int? LiczbaWypozyczen() { return Liczba("SELECT count(*) FROM t_wypozyczenia"); }
        public int? ActLiczbaZaleglosci() { return Liczba("SELECT count(*) FROM v_wypozyczenia WHERE jest_zaleglosc = 1"); }
        public int? LiczbaCzytelnikowNieaktywnych() { return Liczba("SELECT count(*) FROM v_czytelnicy WHERE nieaktywny"); }

        /// <summary>
        /// Value of the volumes still in the collection (not withdrawn) bought before 1994, and
        /// from 1994 on.
        /// </summary>
        public decimal? WartoscKsiegozbioruPrzed1994() { return (decimal?)Wartosc("SELECT sum(cena) FROM t_ksiazki WHERE numer_ubytku IS NULL AND data_nabycia < '1994-01-01'"); }
        /// <summary>
        /// sum gives NULL when no row matches, and Wartosc turns that into null.
        /// </summary>
        public decimal? WartoscKsiegozbioruPo1994() { return (decimal?)Wartosc("SELECT sum(cena) FROM t_ksiazki WHERE numer_ubytku IS NULL AND data_nabycia >= '1994-01-01'"); }
    }

    public class Exp_NastepnyNumerTableAdapter : BTableAdapter
    {
        /// <summary>
        /// Gives one row with NR. On an empty t_ksiazki, max is NULL and so is NR.
        /// </summary>
        public int Fill(DataTable t) { return Wypelnij(t, "SELECT max(nr_inwentarzowy) + 1 AS \"NR\" FROM t_ksiazki"); }
    }

    /// <summary>
    /// Adapter of a T_ table: Fill reads the whole table, Update writes its changes and reads each
    /// new key back.
    /// </summary>
    public class TTableAdapter : BTableAdapter
    {
        private readonly string _tabela;
        private readonly string _klucz;

        protected TTableAdapter(string tabela, string klucz)
        {
            _tabela = tabela;
            _klucz = klucz;
        }

        protected int WypelnijGdzie(DataTable t, string warunek, params object[] args)
        {
            // Every fill of a T_ table goes through here; FillById, for example, runs SELECT *
            // FROM t_czytelnicy WHERE czytelnik_id = @p0 ORDER BY czytelnik_id. warunek is put
            // into the SQL as it is, and its values arrive as args.
            return Wypelnij(t, "SELECT * FROM " + _tabela + " WHERE " + warunek + " ORDER BY " + _klucz, args);
        }

        /// <summary>
        /// "true" lets the plain fill reuse WypelnijGdzie and read every row.
        /// </summary>
        public int Fill(DataTable t) { return WypelnijGdzie(t, "true"); }

        /// <summary>
        /// A null row list means every changed row is written, and each new key is read back.
        /// </summary>
        public virtual int Update(DataTable t) { return Zapisz(t, null, true); }
    }

    public class T_czytelnicyTableAdapter : TTableAdapter
    {
        public T_czytelnicyTableAdapter() : base("t_czytelnicy", "czytelnik_id") { }
        public int FillById(DataTable t, int id) { return WypelnijGdzie(t, "czytelnik_id = @p0", id); }
        public int FillByNrCzytelnika(DataTable t, string numer) { return WypelnijGdzie(t, "nr_czytelnika = @p0", numer); }
    }

    public class T_wypozyczeniaTableAdapter : TTableAdapter
    {
        public T_wypozyczeniaTableAdapter() : base("t_wypozyczenia", "wypozyczenie_id") { }
        public int FillByCzytelnik(DataTable t, int id) { return WypelnijGdzie(t, "czytelnik_id = @p0", id); }
        public int FillByKsiazka(DataTable t, int id) { return WypelnijGdzie(t, "ksiazka_id = @p0", id); }
        public int FillByActKsiazka(DataTable t, int id) { return WypelnijGdzie(t, "ksiazka_id = @p0 AND data_zwrotu IS NULL", id); }
        public int FillByActCzytelnik(DataTable t, int id) { return WypelnijGdzie(t, "czytelnik_id = @p0 AND data_zwrotu IS NULL", id); }
    }

    public class T_usersTableAdapter : TTableAdapter
    {
        public T_usersTableAdapter() : base("t_users", "user_id") { }
        public int FillBy(DataTable t, string nazwa) { return WypelnijGdzie(t, "nazwa = @p0", nazwa); }
    }

    public class T_typy_czytelnikowTableAdapter : TTableAdapter { public T_typy_czytelnikowTableAdapter() : base("t_typy_czytelnikow", "typ_czytelnika_id") { } }
    public class T_lokalizacjeTableAdapter : TTableAdapter { public T_lokalizacjeTableAdapter() : base("t_lokalizacje", "lokalizacja_id") { } }
    public class T_tematykiTableAdapter : TTableAdapter { public T_tematykiTableAdapter() : base("t_tematyki", "tematyka_id") { } }
    public class T_typy_publikacjiTableAdapter : TTableAdapter { public T_typy_publikacjiTableAdapter() : base("t_typy_publikacji", "typ_publikacji_id") { } }
    public class T_stanyTableAdapter : TTableAdapter { public T_stanyTableAdapter() : base("t_stany", "stan_id") { } }
    public class T_powody_ubytkowaniaTableAdapter : TTableAdapter { public T_powody_ubytkowaniaTableAdapter() : base("t_powody_ubytkowania", "powod_ubytkowania_id") { } }

    public class T_ukdTableAdapter : TTableAdapter
    {
        public T_ukdTableAdapter() : base("t_ukd", "ukd_id") { }
        public int FillBySymbol(DataTable t, string symbol) { return WypelnijGdzie(t, "symbol = @p0", symbol); }
        public int FillById(DataTable t, int id) { return WypelnijGdzie(t, "ukd_id = @p0", id); }
    }

    /// <summary>
    /// Volumes: a new key is read back after an insert only when EnableIdentityRefresh is set.
    /// </summary>
    public class T_ksiazkiTableAdapter : TTableAdapter
    {
        public T_ksiazkiTableAdapter() : base("t_ksiazki", "ksiazka_id") { }

        /// <summary>
        /// Defaults to false. In that case, inserted volumes keep their negative key in memory
        /// after Update.
        /// </summary>
        public bool EnableIdentityRefresh { get; set; }

        public int FillByNrInwentarzowy(DataTable t, int numer) { return WypelnijGdzie(t, "nr_inwentarzowy = @p0", numer); }
        public int FillBySygnatura(DataTable t, string sygnatura) { return WypelnijGdzie(t, "sygnatura = @p0", sygnatura); }
        public int FillById(DataTable t, int id) { return WypelnijGdzie(t, "ksiazka_id = @p0", id); }
        public override int Update(DataTable t) { return Zapisz(t, null, EnableIdentityRefresh); }
        /// <summary>
        /// Writes only this row; the row's table supplies the columns and key that the commands are
        /// built from.
        /// </summary>
        public int Update(DataRow row) { return Zapisz(row.Table, new[] { row }, EnableIdentityRefresh); }
    }
}
