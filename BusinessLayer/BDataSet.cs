/*
 * Builds the in-memory schema of the lending system, which the table adapters fill and write back.
 * The constructor first adds every table under its name. It then gives the T_ tables an identity
 * key and typed columns through Klucz. The properties look the tables up by those same names, so a
 * name changed in one place must change in all of them. Tables whose class names a row type get
 * rows of that type from BDataTable.NewRowFromBuilder, and the row properties read and write
 * columns by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace PririMex.Biblioteka
{
    /// <summary>
    /// Typed DataSet of the lending system. The T_ tables carry their columns and primary keys, so
    /// that rows can be added before any fill, merged by key and written back by the adapters. The
    /// V_ and Exp_ tables take their columns from the view or query that fills them.
    /// </summary>
    public class BDataSet : DataSet
    {
        public BDataSet()
        {
            DataSetName = "BDataSet";
            // These tables hold plain DataRow rows. The V_ ones among them get their columns only
            // from the fill, while the T_ ones get theirs from Klucz below.
            foreach (string nazwa in new[] { "V_autorzy", "V_tytuly", "V_wydawcy", "V_nazwiska", "V_NajaktywniejsiCzytelnicy", "T_users", "T_typy_czytelnikow",
                "T_lokalizacje", "T_tematyki", "T_typy_publikacji", "T_stany", "T_powody_ubytkowania", "T_ukd" })
            {
                Tables.Add(new BDataTable<DataRow>(nazwa));
            }
            // Each typed table class passes its own name to the base constructor, and that name is
            // what the property getters below look up.
            Tables.Add(new V_wypozyczeniaDataTable());
            Tables.Add(new V_ksiazki_do_zwrotuDataTable());
            Tables.Add(new V_ksiazki_przetrzymaneDataTable());
            Tables.Add(new V_ksiazkiDataTable());
            Tables.Add(new V_czytelnicy_z_wypozyczeniamiDataTable());
            Tables.Add(new V_czytelnicy_z_zaleglosciamiDataTable());
            Tables.Add(new V_czytelnicyDataTable());
            Tables.Add(new Exp_NastepnyNumerDataTable());
            Tables.Add(new T_czytelnicyDataTable());
            Tables.Add(new T_wypozyczeniaDataTable());
            Tables.Add(new T_ksiazkiDataTable());
            // Klucz is reached through the properties, which find tables by name in Tables, so
            // these calls must come after all the Adds above. The column names must match the
            // database table, because Zapisz builds its INSERT and UPDATE from them.
            Klucz(T_users, "user_id", "nazwa", typeof(string), "haslo", typeof(string));
            Klucz(T_typy_czytelnikow, "typ_czytelnika_id", "nazwa", typeof(string));
            Klucz(T_lokalizacje, "lokalizacja_id", "nazwa", typeof(string));
            Klucz(T_tematyki, "tematyka_id", "nazwa", typeof(string));
            Klucz(T_typy_publikacji, "typ_publikacji_id", "nazwa", typeof(string));
            Klucz(T_stany, "stan_id", "nazwa", typeof(string));
            Klucz(T_powody_ubytkowania, "powod_ubytkowania_id", "nazwa", typeof(string));
            Klucz(T_ukd, "ukd_id", "symbol", typeof(string), "opis", typeof(string));
            Klucz(T_czytelnicy, "czytelnik_id", "nr_czytelnika", typeof(string), "imie", typeof(string), "nazwisko", typeof(string),
                "pesel", typeof(string), "nr_dokumentu", typeof(string), "adres_email", typeof(string), "typ_czytelnika_id", typeof(int));
            Klucz(T_wypozyczenia, "wypozyczenie_id", "czytelnik_id", typeof(int), "ksiazka_id", typeof(int), "data_wypozyczenia", typeof(DateTime),
                "przewidywana_data_zwrotu", typeof(DateTime), "data_zwrotu", typeof(DateTime), "wypozyczajacy", typeof(string));
            Klucz(T_ksiazki, "ksiazka_id", "nr_inwentarzowy", typeof(int), "sygnatura", typeof(string), "autor", typeof(string), "tytul", typeof(string),
                "wydawca", typeof(string), "slowa_kluczowe", typeof(string), "typ_publikacji_id", typeof(int), "tematyka_id", typeof(int),
                "lokalizacja_id", typeof(int), "stan_id", typeof(int), "ukd_id", typeof(int), "cena", typeof(decimal), "data_nabycia", typeof(DateTime),
                "powod_ubytkowania_id", typeof(int), "numer_ubytku", typeof(short));
        }

        /// <summary>
        /// Adds the identity key (negative numbers until the database gives the real one) and the
        /// other columns, given as name and type pairs.
        /// </summary>
        private static void Klucz(DataTable tabela, string klucz, params object[] kolumny)
        {
            // The key column is int, and Zapisz binds it as Int32 for UPDATE and DELETE.
            DataColumn id = tabela.Columns.Add(klucz, typeof(int));
            id.AutoIncrement = true;
            // Rows added in memory get the keys -1, -2, -3 in turn, so two unsaved rows never
            // share a primary key value. An insert with RETURNING then writes the database key
            // over it.
            id.AutoIncrementSeed = -1;
            id.AutoIncrementStep = -1;
            // Setting PrimaryKey makes the column unique and lets a fill refresh an existing row
            // with the same key instead of adding a second one. Zapisz also reads the key name
            // from PrimaryKey[0].
            tabela.PrimaryKey = new[] { id };
            // kolumny must alternate name and type. For ("nazwa", typeof(string)) the loop runs
            // once with i = 0 and adds one string column. A pair given in the wrong order fails
            // its cast, and an odd count makes kolumny[i + 1] throw.
            for (int i = 0; i < kolumny.Length; i += 2)
            {
                tabela.Columns.Add((string)kolumny[i], (Type)kolumny[i + 1]);
            }
        }

        /// <summary>
        /// Each getter finds its table by name and casts it; the cast works because the constructor
        /// added a table of exactly that class under that name.
        /// </summary>
        public BDataTable<DataRow> V_autorzy { get { return (BDataTable<DataRow>)Tables["V_autorzy"]; } }
        public BDataTable<DataRow> V_tytuly { get { return (BDataTable<DataRow>)Tables["V_tytuly"]; } }
        public BDataTable<DataRow> V_wydawcy { get { return (BDataTable<DataRow>)Tables["V_wydawcy"]; } }
        public BDataTable<DataRow> V_nazwiska { get { return (BDataTable<DataRow>)Tables["V_nazwiska"]; } }
        public BDataTable<DataRow> V_NajaktywniejsiCzytelnicy { get { return (BDataTable<DataRow>)Tables["V_NajaktywniejsiCzytelnicy"]; } }
        public BDataTable<DataRow> T_users { get { return (BDataTable<DataRow>)Tables["T_users"]; } }
        public BDataTable<DataRow> T_typy_czytelnikow { get { return (BDataTable<DataRow>)Tables["T_typy_czytelnikow"]; } }
        public BDataTable<DataRow> T_lokalizacje { get { return (BDataTable<DataRow>)Tables["T_lokalizacje"]; } }
        public BDataTable<DataRow> T_tematyki { get { return (BDataTable<DataRow>)Tables["T_tematyki"]; } }
        public BDataTable<DataRow> T_typy_publikacji { get { return (BDataTable<DataRow>)Tables["T_typy_publikacji"]; } }
        public BDataTable<DataRow> T_stany { get { return (BDataTable<DataRow>)Tables["T_stany"]; } }
        public BDataTable<DataRow> T_powody_ubytkowania { get { return (BDataTable<DataRow>)Tables["T_powody_ubytkowania"]; } }
        public BDataTable<DataRow> T_ukd { get { return (BDataTable<DataRow>)Tables["T_ukd"]; } }
        public V_wypozyczeniaDataTable V_wypozyczenia { get { return (V_wypozyczeniaDataTable)Tables["V_wypozyczenia"]; } }
        public V_ksiazki_do_zwrotuDataTable V_ksiazki_do_zwrotu { get { return (V_ksiazki_do_zwrotuDataTable)Tables["V_ksiazki_do_zwrotu"]; } }
        public V_ksiazki_przetrzymaneDataTable V_ksiazki_przetrzymane { get { return (V_ksiazki_przetrzymaneDataTable)Tables["V_ksiazki_przetrzymane"]; } }
        public V_ksiazkiDataTable V_ksiazki { get { return (V_ksiazkiDataTable)Tables["V_ksiazki"]; } }
        public V_czytelnicy_z_wypozyczeniamiDataTable V_czytelnicy_z_wypozyczeniami { get { return (V_czytelnicy_z_wypozyczeniamiDataTable)Tables["V_czytelnicy_z_wypozyczeniami"]; } }
        public V_czytelnicy_z_zaleglosciamiDataTable V_czytelnicy_z_zaleglosciami { get { return (V_czytelnicy_z_zaleglosciamiDataTable)Tables["V_czytelnicy_z_zaleglosciami"]; } }
        public V_czytelnicyDataTable V_czytelnicy { get { return (V_czytelnicyDataTable)Tables["V_czytelnicy"]; } }
        public Exp_NastepnyNumerDataTable Exp_NastepnyNumer { get { return (Exp_NastepnyNumerDataTable)Tables["Exp_NastepnyNumer"]; } }
        public T_czytelnicyDataTable T_czytelnicy { get { return (T_czytelnicyDataTable)Tables["T_czytelnicy"]; } }
        public T_wypozyczeniaDataTable T_wypozyczenia { get { return (T_wypozyczeniaDataTable)Tables["T_wypozyczenia"]; } }
        public T_ksiazkiDataTable T_ksiazki { get { return (T_ksiazkiDataTable)Tables["T_ksiazki"]; } }

        /// <summary>
        /// The generic argument decides the row class: with DataRow a fill makes plain rows, and
        /// with a nested row class it makes rows of that class.
        /// </summary>
        public class V_wypozyczeniaDataTable : BDataTable<V_wypozyczeniaRow> { public V_wypozyczeniaDataTable() : base("V_wypozyczenia") { } }
        public class V_ksiazki_do_zwrotuDataTable : BDataTable<DataRow> { public V_ksiazki_do_zwrotuDataTable() : base("V_ksiazki_do_zwrotu") { } }
        public class V_ksiazki_przetrzymaneDataTable : BDataTable<DataRow> { public V_ksiazki_przetrzymaneDataTable() : base("V_ksiazki_przetrzymane") { } }
        public class V_ksiazkiDataTable : BDataTable<V_ksiazkiRow> { public V_ksiazkiDataTable() : base("V_ksiazki") { } }
        public class V_czytelnicy_z_wypozyczeniamiDataTable : BDataTable<DataRow> { public V_czytelnicy_z_wypozyczeniamiDataTable() : base("V_czytelnicy_z_wypozyczeniami") { } }
        public class V_czytelnicy_z_zaleglosciamiDataTable : BDataTable<DataRow> { public V_czytelnicy_z_zaleglosciamiDataTable() : base("V_czytelnicy_z_zaleglosciami") { } }
        public class V_czytelnicyDataTable : BDataTable<DataRow> { public V_czytelnicyDataTable() : base("V_czytelnicy") { } }
        public class Exp_NastepnyNumerDataTable : BDataTable<Exp_NastepnyNumerRow> { public Exp_NastepnyNumerDataTable() : base("Exp_NastepnyNumer") { } }
        public class T_czytelnicyDataTable : BDataTable<T_czytelnicyRow> { public T_czytelnicyDataTable() : base("T_czytelnicy") { } }
        public class T_ksiazkiDataTable : BDataTable<T_ksiazkiRow> { public T_ksiazkiDataTable() : base("T_ksiazki") { } }

        public class T_wypozyczeniaDataTable : BDataTable<T_wypozyczeniaRow>
        {
            public T_wypozyczeniaDataTable() : base("T_wypozyczenia") { }

            /// <summary>
            /// NewRow goes through BDataTable.NewRowFromBuilder, so the row really is a
            /// T_wypozyczeniaRow and the cast holds. The row already carries the next negative key,
            /// but it is not in the table until AddT_wypozyczeniaRow is called.
            /// </summary>
            public T_wypozyczeniaRow NewT_wypozyczeniaRow()
            {
                return (T_wypozyczeniaRow)NewRow();
            }

            public void AddT_wypozyczeniaRow(T_wypozyczeniaRow row)
            {
                // Rows.Add enforces the primary key and ownership, so adding the same row twice,
                // or a row made by another table, throws.
                Rows.Add(row);
            }
        }

        /// <summary>
        /// Each row class needs a constructor taking a DataRowBuilder, because NewRowFromBuilder
        /// creates rows through that constructor by reflection.
        /// </summary>
        public class V_wypozyczeniaRow : DataRow
        {
            internal V_wypozyczeniaRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The getters cast the column value directly, so reading a column that holds DBNull
            /// throws InvalidCastException.
            /// </summary>
            public string autor { get { return (string)this["autor"]; } }
            public string tytul { get { return (string)this["tytul"]; } }
            public DateTime przewidywana_data_zwrotu { get { return (DateTime)this["przewidywana_data_zwrotu"]; } }
        }

        public class V_ksiazkiRow : DataRow
        {
            internal V_ksiazkiRow(DataRowBuilder rb) : base(rb) { }
            public int nr_inwentarzowy { get { return (int)this["nr_inwentarzowy"]; } }
            /// <summary>
            /// Call this before reading nr_inwentarzowy, because the getter's cast fails on a null
            /// value.
            /// </summary>
            public bool Isnr_inwentarzowyNull() { return IsNull("nr_inwentarzowy"); }
        }

        public class Exp_NastepnyNumerRow : DataRow
        {
            internal Exp_NastepnyNumerRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The fill computes NR as max(nr_inwentarzowy) + 1, which is null when t_ksiazki has
            /// no rows, so test IsNRNull first.
            /// </summary>
            public int NR { get { return (int)this["NR"]; } }
            public bool IsNRNull() { return IsNull("NR"); }
        }

        public class T_czytelnicyRow : DataRow
        {
            internal T_czytelnicyRow(DataRowBuilder rb) : base(rb) { }
            public int czytelnik_id { get { return (int)this["czytelnik_id"]; } }
            public string nr_czytelnika { get { return (string)this["nr_czytelnika"]; } }
            public string imie { get { return (string)this["imie"]; } }
            public string nazwisko { get { return (string)this["nazwisko"]; } }
            public string adres_email { get { return (string)this["adres_email"]; } }
        }

        public class T_wypozyczeniaRow : DataRow
        {
            internal T_wypozyczeniaRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The setters store the value as given; putting a column back to null is done through
            /// the DataRow indexer with DBNull.Value.
            /// </summary>
            public int czytelnik_id { get { return (int)this["czytelnik_id"]; } set { this["czytelnik_id"] = value; } }
            public int ksiazka_id { get { return (int)this["ksiazka_id"]; } set { this["ksiazka_id"] = value; } }
            public DateTime data_wypozyczenia { get { return (DateTime)this["data_wypozyczenia"]; } set { this["data_wypozyczenia"] = value; } }
            public DateTime przewidywana_data_zwrotu { get { return (DateTime)this["przewidywana_data_zwrotu"]; } set { this["przewidywana_data_zwrotu"] = value; } }
            /// <summary>
            /// data_zwrotu stays DBNull while a loan is open, and the adapters select open loans
            /// with data_zwrotu IS NULL. Reading this getter on such a row throws.
            /// </summary>
            public DateTime data_zwrotu { get { return (DateTime)this["data_zwrotu"]; } set { this["data_zwrotu"] = value; } }
            public string wypozyczajacy { get { return (string)this["wypozyczajacy"]; } set { this["wypozyczajacy"] = value; } }
        }

        public class T_ksiazkiRow : DataRow
        {
            /// <summary>
            /// This class has no column properties; its values are read through the DataRow
            /// indexer.
            /// </summary>
            internal T_ksiazkiRow(DataRowBuilder rb) : base(rb) { }
        }
    }

    /// <summary>
    /// Table of the typed DataSet: Count, the indexer and enumeration give rows of type TRow.
    /// </summary>
    public class BDataTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        public BDataTable() { }

        public BDataTable(string nazwa) : base(nazwa) { }

        /// <summary>
        /// Count and the indexer are on the table itself and mirror Rows.Count and Rows[index],
        /// with the indexer casting each row to TRow.
        /// </summary>
        public int Count { get { return Rows.Count; } }

        public TRow this[int index] { get { return (TRow)Rows[index]; } }

        /// <summary>
        /// Rows are yielded one by one while Rows is being walked, so adding or removing rows of
        /// the same table inside a foreach over it throws InvalidOperationException.
        /// </summary>
        public IEnumerator<TRow> GetEnumerator()
        {
            foreach (DataRow row in Rows)
            {
                yield return (TRow)row;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// This tells DataTable which row class it holds. Together with NewRowFromBuilder, it keeps
        /// every row of the table a TRow.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // For plain DataRow tables the base builds the row. Otherwise the (DataRowBuilder)
            // constructor is searched among non-public instance constructors only. A row class
            // offering just a public one, or none, makes NewRow and every fill fail with
            // MissingMethodException.
            if (typeof(TRow) == typeof(DataRow))
            {
                return base.NewRowFromBuilder(builder);
            }
            return (TRow)Activator.CreateInstance(typeof(TRow), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new object[] { builder }, null);
        }
    }
}
