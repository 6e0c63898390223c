/*
 * Wraps the library database's typed BDataSet table adapters in one generic class. Most read
 * methods create an adapter in a using block, fill one table and return a BDataSet, and each
 * Aktualizuj method passes the pending row changes of one table to that adapter's Update. Most
 * reads come in pairs: one fills a fresh BDataSet, the other fills a data set or table the caller
 * supplies, so several results can be gathered in one place. Six lookup tables are cached in
 * _dictionaries. InitDictionaries loads them, the Dictionaries property decides under _syncRoot
 * when to reload, and the dictionary update methods set RefreshDictionaries so the next read
 * reloads. GenericConnection lazily builds and opens a T from the stored connection string; none
 * of the adapter-based methods here pass that connection or the string to an adapter.
 */
using System;
using System.Data.Common;
using System.Data;
using PririMex.Biblioteka;

namespace BusinessLayer
{
    /// <summary>
    /// T can be any DbConnection with a public parameterless constructor; GenericConnection needs
    /// that constraint to write new T(). An instance holds both the cached dictionaries and the
    /// lazily opened connection, so both live exactly as long as the instance does.
    /// </summary>
    public class DataAccess<T> where T : DbConnection, new()
    {
        /// <summary>
        /// Set once by the constructor and read only by GenericConnection when it first builds the
        /// connection. It is null when the parameterless constructor is used.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Stays null until the first GenericConnection read, which creates it; later reads reuse
        /// the same object.
        /// </summary>
        private T _connection = null;
        /// <summary>
        /// Remains false until Dictionaries has completed one load. Like _refreshDictionaries, it
        /// is read and written only inside the lock on _syncRoot.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Set through the RefreshDictionaries setter to force a reload; Dictionaries clears it
        /// after a successful InitDictionaries.
        /// </summary>
        private bool _refreshDictionaries = false;
        /// <summary>
        /// Starts as the empty BDataSet built in the constructor. InitDictionaries replaces it as a
        /// whole and never fills it in place, so a reference taken earlier keeps seeing the old
        /// rows.
        /// </summary>
        private BDataSet _dictionaries;
        /// <summary>
        /// Private lock object guarding the two flags and the reload performed inside Dictionaries.
        /// </summary>
        private object _syncRoot = new object();

        /// <summary>
        /// Stores the string without checking or opening anything. The empty _dictionaries created
        /// here is thrown away on the first Dictionaries read, because _initialized is still false
        /// at that point.
        /// </summary>
        public DataAccess(string connectionString)
        {
            _connectionString = connectionString;
            _dictionaries = new BDataSet();
        }

        /// <summary>
        /// Chains to the main constructor with a null connection string, so a GenericConnection
        /// read on such an instance builds a T whose ConnectionString is null.
        /// </summary>
        public DataAccess() : this (null) {}

        #region BasicMetadata

        /// <summary>
        /// Shape used by most parameterless readers in this class: a new BDataSet is created, only
        /// the named table is filled, and the using block disposes the adapter before the caller
        /// sees the data set. Here the table is V_autorzy.
        /// </summary>
        public BDataSet WczytajListeAutorow()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_autorzyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.V_autorzy);
                return dataSet;
            }
        }

        /// <summary>
        /// Overload for callers that already hold a BDataSet. The adapter fills that data set's
        /// V_autorzy and the same instance is returned, so tables already loaded into it stay in
        /// place alongside the new rows.
        /// </summary>
        public BDataSet WczytajListeAutorow(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_autorzyTableAdapter())
            {
                da.Fill(dataSet.V_autorzy);
                return dataSet;
            }
        }

        /// <summary>
        /// Same fresh-data-set pattern, filling V_tytuly through its own adapter.
        /// </summary>
        public BDataSet WczytajListeTytulow()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_tytulyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.V_tytuly);
                return dataSet;
            }
        }

        /// <summary>
        /// Fills V_tytuly of the caller's data set and returns that same object, not a copy.
        /// </summary>
        public BDataSet WczytajListeTytulow(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_tytulyTableAdapter())
            {
                da.Fill(dataSet.V_tytuly);
                return dataSet;
            }
        }

        /// <summary>
        /// Fresh-data-set variant for V_wydawcy.
        /// </summary>
        public BDataSet WczytajListeWydawcow()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wydawcyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.V_wydawcy);
                return dataSet;
            }
        }

        /// <summary>
        /// Caller-supplied variant for V_wydawcy; the return value is the argument itself.
        /// </summary>
        public BDataSet WczytajListeWydawcow(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wydawcyTableAdapter())
            {
                da.Fill(dataSet.V_wydawcy);
                return dataSet;
            }
        }

        /// <summary>
        /// Fresh-data-set variant for V_nazwiska.
        /// </summary>
        public BDataSet WczytajListeNazwisk()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_nazwiskaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.V_nazwiska);
                return dataSet;
            }
        }

        /// <summary>
        /// Caller-supplied variant for V_nazwiska, returning the object it was given.
        /// </summary>
        public BDataSet WczytajListeNazwisk(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_nazwiskaTableAdapter())
            {
                da.Fill(dataSet.V_nazwiska);
                return dataSet;
            }
        }

        #endregion BasicMetadata

        #region VReports

        /// <summary>
        /// Uses the adapter's FillByActWypozyczenia query instead of Fill, so only rows selected by
        /// that query land in V_wypozyczenia. VPobierzZalegleWypozyczenia and
        /// PobierzHistorieCzytelnika write into this same table with different queries.
        /// </summary>
        public BDataSet VPobierzAktualneWypozyczenia()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wypozyczeniaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByActWypozyczenia(dataSet.V_wypozyczenia);
                return dataSet;
            }
        }

        /// <summary>
        /// Same FillByActWypozyczenia query, written into the given data set's V_wypozyczenia
        /// table.
        /// </summary>
        public BDataSet VPobierzAktualneWypozyczenia(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wypozyczeniaTableAdapter())
            {
                da.FillByActWypozyczenia(dataSet.V_wypozyczenia);
                return dataSet;
            }
        }

        /// <summary>
        /// Fills V_wypozyczenia through FillByZaleglosci, the adapter's other parameterless query
        /// on this table.
        /// </summary>
        public BDataSet VPobierzZalegleWypozyczenia()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wypozyczeniaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByZaleglosci(dataSet.V_wypozyczenia);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByZaleglosci into the caller's data set; the method returns the argument.
        /// </summary>
        public BDataSet VPobierzZalegleWypozyczenia(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wypozyczeniaTableAdapter())
            {
                da.FillByZaleglosci(dataSet.V_wypozyczenia);
                return dataSet;
            }
        }

        /// <summary>
        /// odKiedy is the only query parameter and reaches the adapter's Fill unchanged. No range
        /// check, truncation to a day or time-zone conversion happens here.
        /// </summary>
        public BDataSet VPobierzNajaktywniejsiCzytelnicy(DateTime odKiedy)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_NajaktywniejsiCzytelnicyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.V_NajaktywniejsiCzytelnicy, odKiedy);
                return dataSet;
            }
        }

        /// <summary>
        /// Same date-parameterised fill of V_NajaktywniejsiCzytelnicy into a data set the caller
        /// owns.
        /// </summary>
        public BDataSet VPobierzNajaktywniejsiCzytelnicy(DateTime odKiedy, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_NajaktywniejsiCzytelnicyTableAdapter())
            {
                da.Fill(dataSet.V_NajaktywniejsiCzytelnicy, odKiedy);
                return dataSet;
            }
        }

        #endregion VReports

        #region VDynamicReports

        /// <summary>
        /// Filters V_ksiazki_do_zwrotu by inventory number through FillByNrInwNieWycofana. Unlike
        /// WczytajKsiazkiNieWycofaneWgNrInw, no signature search is tried when nothing matches; the
        /// data set simply comes back with no rows in that table.
        /// </summary>
        public BDataSet WczytajKsiazkiDoZwrotuNieWycofaneWgNrInw(int nrInwentarzowy)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_do_zwrotuTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByNrInwNieWycofana(dataSet.V_ksiazki_do_zwrotu, nrInwentarzowy);
                return dataSet;
            }
        }

        /// <summary>
        /// dt.DataSet as BDataSet yields null when dt belongs to no BDataSet, for example a table
        /// created on its own. Callers that rely on the return value should therefore pass a table
        /// taken from a BDataSet.
        /// </summary>
        public BDataSet WczytajKsiazkiDoZwrotuNieWycofaneWgNrInw(BDataSet.V_ksiazki_do_zwrotuDataTable dt, int nrInwentarzowy)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_do_zwrotuTableAdapter())
            {
                da.FillByNrInwNieWycofana(dt, nrInwentarzowy);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// All seven filter values go to the adapter's DynamicFill in the same order. Null or empty
        /// strings and the two ints are passed on exactly as received; any meaning they carry is
        /// decided by DynamicFill, not here.
        /// </summary>
        public BDataSet WczytajKsiazkiDoZwrotuNieWycofaneDynamicznie(string autor, string tytul, string kluczowe,
            string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_do_zwrotuTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.DynamicFill(dataSet.V_ksiazki_do_zwrotu, autor, tytul, kluczowe, notkluczowe, sygnatura, typPublikacji, tematykaPublikacji);
                return dataSet;
            }
        }

        /// <summary>
        /// Same DynamicFill call against a caller's table. The result is whatever data set contains
        /// dt, or null if it has none.
        /// </summary>
        public BDataSet WczytajKsiazkiDoZwrotuNieWycofaneDynamicznie(BDataSet.V_ksiazki_do_zwrotuDataTable dt, string autor, string tytul, string kluczowe,
            string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_do_zwrotuTableAdapter())
            {
                da.DynamicFill(dt, autor, tytul, kluczowe, notkluczowe, sygnatura, typPublikacji, tematykaPublikacji);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// Inventory-number lookup in V_ksiazki_przetrzymane, with no fallback search when the
        /// query finds nothing.
        /// </summary>
        public BDataSet WczytajKsiazkiPrzetrzymaneNieWycofaneWgNrInw(int nrInwentarzowy)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_przetrzymaneTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByNrInwNieWycofana(dataSet.V_ksiazki_przetrzymane, nrInwentarzowy);
                return dataSet;
            }
        }

        /// <summary>
        /// Table-taking overload; it returns null through the as cast when dt is not inside a
        /// BDataSet.
        /// </summary>
        public BDataSet WczytajKsiazkiPrzetrzymaneNieWycofaneWgNrInw(BDataSet.V_ksiazki_przetrzymaneDataTable dt, int nrInwentarzowy)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_przetrzymaneTableAdapter())
            {
                da.FillByNrInwNieWycofana(dt, nrInwentarzowy);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// DynamicFill over V_ksiazki_przetrzymane with the same seven filters and order as the
        /// other dynamic readers.
        /// </summary>
        public BDataSet WczytajKsiazkiPrzetrzymaneNieWycofaneDynamicznie(string autor, string tytul, string kluczowe,
            string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_przetrzymaneTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.DynamicFill(dataSet.V_ksiazki_przetrzymane, autor, tytul, kluczowe, notkluczowe, sygnatura, typPublikacji, tematykaPublikacji);
                return dataSet;
            }
        }

        /// <summary>
        /// Same dynamic fill into the table the caller passes in.
        /// </summary>
        public BDataSet WczytajKsiazkiPrzetrzymaneNieWycofaneDynamicznie(BDataSet.V_ksiazki_przetrzymaneDataTable dt, string autor, string tytul, 
            string kluczowe, string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazki_przetrzymaneTableAdapter())
            {
                da.DynamicFill(dt, autor, tytul, kluczowe, notkluczowe, sygnatura, typPublikacji, tematykaPublikacji);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// Looks a volume up by inventory number and, only if that yields no rows, retries with the
        /// same number as a signature string. newNumer can get a value only in that second case: it
        /// receives the inventory number of the first row found. Example: 512 finds nothing by
        /// inventory number, the signature search for "512" returns a row whose nr_inwentarzowy is
        /// 1048, so newNumer becomes 1048; a direct hit on 512 leaves newNumer null.
        /// </summary>
        public BDataSet WczytajKsiazkiNieWycofaneWgNrInw(int nrInwentarzowy, out int? newNumer)
        {
            // The out parameter has to be assigned on every path, so it starts as null, the result
            // for a direct hit or for no match at all.
            newNumer = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByNrInwNieWycofana(dataSet.V_ksiazki, nrInwentarzowy);
                // The signature fallback runs only when the inventory-number query left the table
                // empty.
                if (dataSet.V_ksiazki.Count == 0)
                {
                    // The table was empty before this call, so any rows present afterwards came
                    // from this signature query.
                    da.FillBySygnaturaNieWycofana(dataSet.V_ksiazki, nrInwentarzowy.ToString());
                    // The null test guards the typed nr_inwentarzowy accessor, which does not
                    // return DBNull. A matching row without an inventory number is still returned,
                    // but newNumer stays null.
                    if (dataSet.V_ksiazki.Count > 0
                        && !dataSet.V_ksiazki[0].Isnr_inwentarzowyNull())
                    {
                        newNumer = dataSet.V_ksiazki[0].nr_inwentarzowy;
                    }
                }
                return dataSet;
            }
        }

        /// <summary>
        /// Same two-step lookup against a caller's table. The emptiness test reads dt.Count after
        /// the first fill, so whether the fallback runs depends on what dt holds at that moment.
        /// </summary>
        public BDataSet WczytajKsiazkiNieWycofaneWgNrInw(BDataSet.V_ksiazkiDataTable dt, int nrInwentarzowy, out int? newNumer)
        {
            newNumer = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                da.FillByNrInwNieWycofana(dt, nrInwentarzowy);
                if(dt.Count == 0)
                {
                    da.FillBySygnaturaNieWycofana(dt, nrInwentarzowy.ToString());
                    if(dt.Count > 0 
                        && !dt[0].Isnr_inwentarzowyNull())
                    {
                        newNumer = dt[0].nr_inwentarzowy;
                    }
                }
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// Dynamic search over V_ksiazki with the seven filters passed straight to DynamicFill.
        /// </summary>
        public BDataSet WczytajKsiazkiNieWycofaneDynamicznie(string autor, string tytul, string kluczowe,
            string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.DynamicFill(dataSet.V_ksiazki, autor, tytul, kluczowe, notkluczowe, sygnatura, typPublikacji, tematykaPublikacji);
                return dataSet;
            }
        }

        /// <summary>
        /// Same search into a caller-supplied V_ksiazki table; a table outside any BDataSet gives a
        /// null result.
        /// </summary>
        public BDataSet WczytajKsiazkiNieWycofaneDynamicznie(BDataSet.V_ksiazkiDataTable dt, string autor, string tytul, string kluczowe,
            string notkluczowe, string sygnatura, int typPublikacji, int tematykaPublikacji)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                da.DynamicFill(dt, autor, tytul, kluczowe, notkluczowe, sygnatura, typPublikacji, tematykaPublikacji);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// FillByWycofane takes no parameters; every row that query selects is loaded into
        /// V_ksiazki in one call.
        /// </summary>
        public BDataSet WczytajKsiazkiWycofane()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByWycofane(dataSet.V_ksiazki);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByWycofane into the caller's table.
        /// </summary>
        public BDataSet WczytajKsiazkiWycofane(BDataSet.V_ksiazkiDataTable dt)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                da.FillByWycofane(dt);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// Loads V_ksiazki through FillByWypozyczone, another parameterless query on the same
        /// view-backed table.
        /// </summary>
        public BDataSet WczytajKsiazkiWypozyczone()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByWypozyczone(dataSet.V_ksiazki);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByWypozyczone into the caller's table.
        /// </summary>
        public BDataSet WczytajKsiazkiWypozyczone(BDataSet.V_ksiazkiDataTable dt)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                da.FillByWypozyczone(dt);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// Loads V_ksiazki through FillByPrzetrzymane.
        /// </summary>
        public BDataSet WczytajKsiazkiPrzetrzymane()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByPrzetrzymane(dataSet.V_ksiazki);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByPrzetrzymane into the caller's table; the returned data set is the one containing
        /// dt.
        /// </summary>
        public BDataSet WczytajKsiazkiPrzetrzymane(BDataSet.V_ksiazkiDataTable dt)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_ksiazkiTableAdapter())
            {
                da.FillByPrzetrzymane(dt);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// The five string filters go to FillByNieZwrocone in this order. Nothing here trims them
        /// or maps empty strings to null.
        /// </summary>
        public BDataSet WczytajCzytelnikowZWypozyczeniami(string nazwisko, string imie,
            string numer, string pesel, string nrDokumentu)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicy_z_wypozyczeniamiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByNieZwrocone(dataSet.V_czytelnicy_z_wypozyczeniami, nazwisko, imie, numer, pesel, nrDokumentu);
                return dataSet;
            }
        }

        /// <summary>
        /// Same FillByNieZwrocone call writing into the caller's table.
        /// </summary>
        public BDataSet WczytajCzytelnikowZWypozyczeniami(BDataSet.V_czytelnicy_z_wypozyczeniamiDataTable dt, string nazwisko, string imie,
            string numer, string pesel, string nrDokumentu)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicy_z_wypozyczeniamiTableAdapter())
            {
                da.FillByNieZwrocone(dt, nazwisko, imie, numer, pesel, nrDokumentu);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// Fills V_czytelnicy_z_zaleglosciami through that adapter's FillByPrzetrzymane query, with
        /// the same five filters as the other reader searches.
        /// </summary>
        public BDataSet WczytajCzytelnikowZWZaleglosciami(string nazwisko, string imie,
            string numer, string pesel, string nrDokumentu)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicy_z_zaleglosciamiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByPrzetrzymane(dataSet.V_czytelnicy_z_zaleglosciami, nazwisko, imie, numer, pesel, nrDokumentu);
                return dataSet;
            }
        }

        /// <summary>
        /// Same query into a table the caller supplies.
        /// </summary>
        public BDataSet WczytajCzytelnikowZWZaleglosciami(BDataSet.V_czytelnicy_z_zaleglosciamiDataTable dt, string nazwisko, string imie,
            string numer, string pesel, string nrDokumentu)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicy_z_zaleglosciamiTableAdapter())
            {
                da.FillByPrzetrzymane(dt, nazwisko, imie, numer, pesel, nrDokumentu);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// typCzytelnika is passed twice, filling two parameters of the FillBy query with the same
        /// nullable value. A null therefore reaches both positions unchanged.
        /// </summary>
        public BDataSet WczytajCzytelnikow(string nazwisko, string imie,
            string numer, string pesel, string nrDokumentu, int? typCzytelnika)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillBy(dataSet.V_czytelnicy, nazwisko, imie, numer, pesel, nrDokumentu, typCzytelnika, typCzytelnika);
                return dataSet;
            }
        }

        /// <summary>
        /// Caller-table variant; typCzytelnika is again duplicated into both query parameters.
        /// </summary>
        public BDataSet WczytajCzytelnikow(BDataSet.V_czytelnicyDataTable dt, string nazwisko, string imie,
            string numer, string pesel, string nrDokumentu, int? typCzytelnika)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicyTableAdapter())
            {
                da.FillBy(dt, nazwisko, imie, numer, pesel, nrDokumentu, typCzytelnika, typCzytelnika);
                return dt.DataSet as BDataSet;
            }
        }

        /// <summary>
        /// FillByNieaktywni takes no filter and loads every reader row that query selects into
        /// V_czytelnicy.
        /// </summary>
        public BDataSet WczytajCzytelnikowNieaktywnych()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByNieaktywni(dataSet.V_czytelnicy);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByNieaktywni into the caller's table.
        /// </summary>
        public BDataSet WczytajCzytelnikowNieaktywnych(BDataSet.V_czytelnicyDataTable dt)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_czytelnicyTableAdapter())
            {
                da.FillByNieaktywni(dt);
                return dt.DataSet as BDataSet;
            }
        }

        #endregion VDynamicReports

        #region GeneralQueries

        /// <summary>
        /// Reduces the scalar from ExistDictLokalizacja to a yes/no answer: any positive number
        /// means true. Example: 3 gives true and 0 gives false; a negative value would also give
        /// false.
        /// </summary>
        public bool CzySaWoluminyWLokalizacji(int lokalizacjaId)
        {
            int num = 0;
            using(var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.ExistDictLokalizacja(lokalizacjaId).Value;
            }
            return num > 0;
        }

        /// <summary>
        /// Same positive-count test for a subject id through ExistDictTematyka.
        /// </summary>
        public bool CzySaWoluminyOTematyce(int tematykaId)
        {
            int num = 0;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.ExistDictTematyka(tematykaId).Value;
            }
            return num > 0;
        }

        /// <summary>
        /// Same test for a publication-type id through ExistDictTypPublikacji.
        /// </summary>
        public bool CzySaWoluminyOTypie(int typId)
        {
            int num = 0;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.ExistDictTypPublikacji(typId).Value;
            }
            return num > 0;
        }

        /// <summary>
        /// Same test for a reader-type id through ExistDictTypCzytelnika.
        /// </summary>
        public bool CzySaCzytelnicyOTypie(int typId)
        {
            int num = 0;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.ExistDictTypCzytelnika(typId).Value;
            }
            return num > 0;
        }

        /// <summary>
        /// Same test for a reason id through ExistDictPowodUbytkowania.
        /// </summary>
        public bool CzySaWoluminyOTypieUbytkowania(int typId)
        {
            int num = 0;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.ExistDictPowodUbytkowania(typId).Value;
            }
            return num > 0;
        }

        /// <summary>
        /// Returns the short from MaxNumerUbytku widened to int, or -1 when the query yields null,
        /// so a real 0 stays distinct from no value. Example: 17 gives 17; null gives -1.
        /// </summary>
        public int UstalMaksymalnyNumerUbytku()
        {
            short? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.MaxNumerUbytku();
            }
            return num.HasValue ? num.Value : -1;
        }

        /// <summary>
        /// Each of the following Ustal counters has this shape: a nullable scalar from the Queries
        /// adapter, with null mapped to 0. A caller therefore cannot tell an empty result from a
        /// genuine zero.
        /// </summary>
        public int UstalAktualnaLiczbaWypozyczen()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.ActLiczbaWypozyczen();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Null-to-zero counter over LiczbaNieterminowychZwrotow.
        /// </summary>
        public int UstalLiczbaNieterminowychZwrotow()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.LiczbaNieterminowychZwrotow();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Null-to-zero counter over LiczbaKsiazek.
        /// </summary>
        public int UstalCalkowitaLiczbaKsiazek()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.LiczbaKsiazek();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Null-to-zero counter over LiczbaKsiazekWycofanych.
        /// </summary>
        public int UstalCalkowitaLiczbaKsiazekWycofanychn()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.LiczbaKsiazekWycofanych();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Null-to-zero counter over LiczbaCzytelnikow.
        /// </summary>
        public int UstalCalkowitaLiczbaCzytelnikow()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.LiczbaCzytelnikow();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Null-to-zero counter over LiczbaWypozyczen.
        /// </summary>
        public int UstalCalkowitaLiczbaWypozyczen()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.LiczbaWypozyczen();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Null-to-zero counter over ActLiczbaZaleglosci.
        /// </summary>
        public int UstalAktualnaLiczbaZaleglosci()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.ActLiczbaZaleglosci();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Null-to-zero counter over LiczbaCzytelnikowNieaktywnych.
        /// </summary>
        public int UstalLiczbaCzytelnikowNieaktywnych()
        {
            int? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.LiczbaCzytelnikowNieaktywnych();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Decimal form of the same null-to-zero rule; the literal 0 converts implicitly to
        /// decimal.
        /// </summary>
        public decimal UstalWartoscKsiegozbioruPrzed1994()
        {
            decimal? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.WartoscKsiegozbioruPrzed1994();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Same decimal null-to-zero mapping for WartoscKsiegozbioruPo1994.
        /// </summary>
        public decimal UstalWartoscKsiegozbioruPo1994()
        {
            decimal? num = null;
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.QueriesTableAdapter())
            {
                num = da.WartoscKsiegozbioruPo1994();
            }
            return num.HasValue ? num.Value : 0;
        }

        /// <summary>
        /// Reads the first row of Exp_NastepnyNumer. A null NR becomes 1; otherwise NR is returned
        /// unchanged. The method expects the query to return at least one row; an empty table makes
        /// the [0] index throw.
        /// </summary>
        public int GenerujNumerInwentarzowy()
        {
            var dataSet = new BDataSet();
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.Exp_NastepnyNumerTableAdapter())
            {
                da.Fill(dataSet.Exp_NastepnyNumer);
            }
            return dataSet.Exp_NastepnyNumer[0].IsNRNull() ? 1 : dataSet.Exp_NastepnyNumer[0].NR;
        }

        #endregion GeneralQueries

        #region Dictionaries

        /// <summary>
        /// Creates the connection on the first read, then reopens it whenever State is anything but
        /// Open. Each caller therefore gets the same instance, open. The object keeps ownership of
        /// the connection; a caller that closes it sees it reopened on the next read.
        /// </summary>
        public T GenericConnection
        {
            get
            {
                if (_connection == null)
                {
                    _connection = new T();
                    // ConnectionString has to be set before Open. With the parameterless
                    // constructor it is null at this point.
                    _connection.ConnectionString = _connectionString;
                    _connection.Open();
                }
                // Handles a connection that was closed after it was created. For the freshly built
                // one the check finds it already open and does nothing.
                if(_connection.State != ConnectionState.Open)
                {
                    _connection.Open();
                }
                return _connection;
            }
        }

        /// <summary>
        /// Write-only flag. Setting true makes the next Dictionaries read reload all six lists;
        /// setting false before that read cancels a pending reload. The lock keeps the write from
        /// landing in the middle of a reload.
        /// </summary>
        public bool RefreshDictionaries 
        {
            set
            {
                lock (_syncRoot)
                {
                    _refreshDictionaries = value;
                }
            }
        }

        /// <summary>
        /// Loads the lists under the lock on first access, or after RefreshDictionaries was set.
        /// Both flags are cleared only after InitDictionaries has loaded all six lists, so a load
        /// that throws is tried again on the next read.
        /// </summary>
        protected BDataSet Dictionaries
        {
            get
            {
                lock (_syncRoot)
                {
                    if (_refreshDictionaries || !_initialized)
                    {
                        InitDictionaries();
                        _initialized = true;
                        _refreshDictionaries = false;
                    }
                }
                // The reference is read after the lock is released. InitDictionaries publishes a
                // fully loaded data set in a single assignment, so a reader gets either the
                // complete old set or the complete new one.
                return _dictionaries;
            }
        }

        #endregion Dictionaries

        #region Czytelnicy

        /// <summary>
        /// FillById loads T_czytelnicy for one id. An id with no match just adds no rows.
        /// </summary>
        public BDataSet PobierzCzytelnika(int id)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillById(dataSet.T_czytelnicy, id);
                return dataSet;
            }
        }

        /// <summary>
        /// FillById into the caller's data set, returning that same object.
        /// </summary>
        public BDataSet PobierzCzytelnika(int id, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                da.FillById(dataSet.T_czytelnicy, id);
                return dataSet;
            }
        }

        /// <summary>
        /// Delegates to the two-argument overload with a new BDataSet, so the reader row and the
        /// loans end up in one data set.
        /// </summary>
        public BDataSet PobierzCzytelnikaIWypozyczenia(int id)
        {
            BDataSet dataSet = new BDataSet();
            PobierzCzytelnikaIWypozyczenia(id, dataSet);
            return dataSet;
        }

        /// <summary>
        /// Two adapters run one after the other, each disposed before the next starts. The reader
        /// row is loaded by id first, then that reader's loans through FillByCzytelnik with the
        /// same id. If the first fill throws, no loans are loaded.
        /// </summary>
        public BDataSet PobierzCzytelnikaIWypozyczenia(int id, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                da.FillById(dataSet.T_czytelnicy, id);
            }
            using (var db = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                db.FillByCzytelnik(dataSet.T_wypozyczenia, id);
            }
            return dataSet;
        }

        /// <summary>
        /// Looks the reader up by the string number through FillByNrCzytelnika, passing the string
        /// unmodified.
        /// </summary>
        public BDataSet PobierzCzytelnikaWgNumeru(string numer)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByNrCzytelnika(dataSet.T_czytelnicy, numer);
                return dataSet;
            }
        }

        /// <summary>
        /// Same number lookup into the caller's data set.
        /// </summary>
        public BDataSet PobierzCzytelnikaWgNumeru(string numer, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                da.FillByNrCzytelnika(dataSet.T_czytelnicy, numer);
                return dataSet;
            }
        }

        /// <summary>
        /// Sends the pending inserts, updates and deletes of T_czytelnicy to the database through
        /// the adapter's Update. Other tables in the data set are not written. The same data set is
        /// returned so the caller sees the rows in their post-update state.
        /// </summary>
        public BDataSet AktualizujDaneCzytelnika(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                da.Update(dataSet.T_czytelnicy);
                return dataSet;
            }
        }

        /// <summary>
        /// Loads every row the adapter's plain Fill selects into T_czytelnicy.
        /// </summary>
        public BDataSet PobierzDaneCzytelnikow()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.T_czytelnicy);
                return dataSet;
            }
        }

        /// <summary>
        /// Same full load into the caller's data set.
        /// </summary>
        public BDataSet PobierzDaneCzytelnikow(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_czytelnicyTableAdapter())
            {
                da.Fill(dataSet.T_czytelnicy);
                return dataSet;
            }
        }

        #endregion Czytelnicy

        #region Historia

        /// <summary>
        /// Reader history reuses the V_wypozyczenia table, filled by FillByHistoriaCzytelnika and
        /// keyed by reader id.
        /// </summary>
        public BDataSet PobierzHistorieCzytelnika(int id)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wypozyczeniaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByHistoriaCzytelnika(dataSet.V_wypozyczenia, id);
                return dataSet;
            }
        }

        /// <summary>
        /// History fill into the caller's data set.
        /// </summary>
        public BDataSet PobierzHistorieCzytelnika(int id, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.V_wypozyczeniaTableAdapter())
            {
                da.FillByHistoriaCzytelnika(dataSet.V_wypozyczenia, id);
                return dataSet;
            }
        }

        #endregion Historia

        #region Administracja

        /// <summary>
        /// Looks users up by name with FillBy; the name is passed as given, with no case or
        /// whitespace handling here.
        /// </summary>
        public BDataSet PobierzUzytkownikaWgNazwy(string nazwa)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_usersTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillBy(dataSet.T_users, nazwa);
                return dataSet;
            }
        }

        /// <summary>
        /// Same name lookup into the caller's data set.
        /// </summary>
        public BDataSet PobierzUzytkownikaWgNazwy(string nazwa, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_usersTableAdapter())
            {
                da.FillBy(dataSet.T_users, nazwa);
                return dataSet;
            }
        }

        /// <summary>
        /// Loads T_users through the adapter's plain Fill.
        /// </summary>
        public BDataSet PobierzUzytkownikow()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_usersTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.T_users);
                return dataSet;
            }
        }

        /// <summary>
        /// Full user load into the caller's data set.
        /// </summary>
        public BDataSet PobierzUzytkownikow(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_usersTableAdapter())
            {
                da.Fill(dataSet.T_users);
                return dataSet;
            }
        }

        /// <summary>
        /// Writes only the pending changes of T_users; other tables in the data set are left alone.
        /// </summary>
        public BDataSet AktualizujUzytkownikow(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_usersTableAdapter())
            {
                da.Update(dataSet.T_users);
                return dataSet;
            }
        }

        #endregion Administracja

        #region Dictionaries

        /// <summary>
        /// Fills the six lookup tables into a fresh BDataSet, one adapter at a time, and assigns it
        /// to _dictionaries only after the last fill. If any fill throws, the assignment never
        /// happens and the previous cache stays as it was. Called only from Dictionaries while
        /// _syncRoot is held.
        /// </summary>
        private void InitDictionaries()
        {
            var dataSet = new BDataSet();
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_typy_czytelnikowTableAdapter())
            {
                da.Fill(dataSet.T_typy_czytelnikow);
            }
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_lokalizacjeTableAdapter())
            {
                da.Fill(dataSet.T_lokalizacje);
            }
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_tematykiTableAdapter())
            {
                da.Fill(dataSet.T_tematyki);
            }
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_typy_publikacjiTableAdapter())
            {
                da.Fill(dataSet.T_typy_publikacji);
            }
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_stanyTableAdapter())
            {
                da.Fill(dataSet.T_stany);
            }
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_powody_ubytkowaniaTableAdapter())
            {
                da.Fill(dataSet.T_powody_ubytkowania);
            }
            // The single assignment that publishes the new set; code still holding the old
            // reference is unaffected.
            _dictionaries = dataSet;
        }

        /// <summary>
        /// Copies the cached reader types into a new data set instead of handing out the cache, so
        /// callers can edit the result without touching _dictionaries.
        /// </summary>
        public BDataSet PobierzTypyCzytelnikow()
        {
            var dataSet = new BDataSet();
            return PobierzTypyCzytelnikow(dataSet);
        }

        /// <summary>
        /// Merge copies the cached rows into the caller's table; where that table has a primary
        /// key, rows with the same key are combined instead of duplicated. Reading Dictionaries
        /// here may first trigger a reload.
        /// </summary>
        public BDataSet PobierzTypyCzytelnikow(BDataSet dataSet)
        {
            dataSet.T_typy_czytelnikow.Merge(Dictionaries.T_typy_czytelnikow);
            return dataSet;
        }

        /// <summary>
        /// Cache-backed copy of the locations into a new data set.
        /// </summary>
        public BDataSet PobierzLokalizacje()
        {
            var dataSet = new BDataSet();
            return PobierzLokalizacje(dataSet);
        }

        /// <summary>
        /// Merges cached T_lokalizacje rows into the caller's table.
        /// </summary>
        public BDataSet PobierzLokalizacje(BDataSet dataSet)
        {
            dataSet.T_lokalizacje.Merge(Dictionaries.T_lokalizacje);
            return dataSet;
        }

        /// <summary>
        /// Cache-backed copy of the subjects into a new data set.
        /// </summary>
        public BDataSet PobierzTematyki()
        {
            var dataSet = new BDataSet();
            return PobierzTematyki(dataSet);
        }

        /// <summary>
        /// Merges cached T_tematyki rows into the caller's table.
        /// </summary>
        public BDataSet PobierzTematyki(BDataSet dataSet)
        {
            dataSet.T_tematyki.Merge(Dictionaries.T_tematyki);
            return dataSet;
        }

        /// <summary>
        /// Unlike the other dictionary readers, this one queries the database through the
        /// T_typy_publikacji adapter on every call instead of merging from Dictionaries, even
        /// though InitDictionaries also loads that table.
        /// </summary>
        public BDataSet PobierzTypyPublikacji()
        {
            var dataSet = new BDataSet();
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_typy_publikacjiTableAdapter())
            {
                da.Fill(dataSet.T_typy_publikacji);
            }
            return dataSet;
        }

        /// <summary>
        /// Direct database fill into the caller's T_typy_publikacji, also bypassing the cache.
        /// </summary>
        public BDataSet PobierzTypyPublikacji(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_typy_publikacjiTableAdapter())
            {
                da.Fill(dataSet.T_typy_publikacji);
            }
            return dataSet;
        }

        /// <summary>
        /// Cache-backed copy of the states into a new data set.
        /// </summary>
        public BDataSet PobierzStanyPublikacji()
        {
            var dataSet = new BDataSet();
            return PobierzStanyPublikacji(dataSet);
        }

        /// <summary>
        /// Merges cached T_stany rows into the caller's table. No method in this class writes
        /// T_stany, so only an explicit RefreshDictionaries reloads it.
        /// </summary>
        public BDataSet PobierzStanyPublikacji(BDataSet dataSet)
        {
            dataSet.T_stany.Merge(Dictionaries.T_stany);
            return dataSet;
        }

        /// <summary>
        /// Cache-backed copy of the loss reasons into a new data set.
        /// </summary>
        public BDataSet PobierzPowodyUbytkowania()
        {
            var dataSet = new BDataSet();
            return PobierzPowodyUbytkowania(dataSet);
        }

        /// <summary>
        /// Merges cached T_powody_ubytkowania rows into the caller's table.
        /// </summary>
        public BDataSet PobierzPowodyUbytkowania(BDataSet dataSet)
        {
            dataSet.T_powody_ubytkowania.Merge(Dictionaries.T_powody_ubytkowania);
            return dataSet;
        }

        /// <summary>
        /// Writes the pending changes of T_typy_czytelnikow, then marks the cache stale. The flag
        /// is set only after Update returns, so a failed update leaves the cached lists untouched.
        /// </summary>
        public BDataSet AktualizujTypyCzytelnikow(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_typy_czytelnikowTableAdapter())
            {
                da.Update(dataSet.T_typy_czytelnikow);
                RefreshDictionaries = true;
                return dataSet;
            }
        }

        /// <summary>
        /// Same update-then-mark-stale order for T_lokalizacje.
        /// </summary>
        public BDataSet AktualizujLokalizacje(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_lokalizacjeTableAdapter())
            {
                da.Update(dataSet.T_lokalizacje);
                RefreshDictionaries = true;
                return dataSet;
            }
        }

        /// <summary>
        /// Same update-then-mark-stale order for T_tematyki.
        /// </summary>
        public BDataSet AktualizujTematyki(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_tematykiTableAdapter())
            {
                da.Update(dataSet.T_tematyki);
                RefreshDictionaries = true;
                return dataSet;
            }
        }

        /// <summary>
        /// Writes T_typy_publikacji and marks the cache stale, although PobierzTypyPublikacji reads
        /// that table straight from the database.
        /// </summary>
        public BDataSet AktualizujTypyPublikacji(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_typy_publikacjiTableAdapter())
            {
                da.Update(dataSet.T_typy_publikacji);
                RefreshDictionaries = true;
                return dataSet;
            }
        }

        /// <summary>
        /// Same update-then-mark-stale order for T_powody_ubytkowania.
        /// </summary>
        public BDataSet AktualizujPowodyUbytkowania(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_powody_ubytkowaniaTableAdapter())
            {
                da.Update(dataSet.T_powody_ubytkowania);
                RefreshDictionaries = true;
                return dataSet;
            }
        }

        #endregion Dictionaries

        #region Woluminy

        /// <summary>
        /// Loads every row of T_ksiazki selected by the adapter's Fill.
        /// </summary>
        public BDataSet PobierzWoluminy()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.T_ksiazki);
                return dataSet;
            }
        }

        /// <summary>
        /// Full volume load into the caller's data set.
        /// </summary>
        public BDataSet PobierzWoluminy(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                da.Fill(dataSet.T_ksiazki);
                return dataSet;
            }
        }

        /// <summary>
        /// Writes the pending changes of T_ksiazki only. No cache flag is touched, because volumes
        /// are not among the cached lists.
        /// </summary>
        public BDataSet AktualizujWoluminy(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                da.Update(dataSet.T_ksiazki);
                return dataSet;
            }
        }

        /// <summary>
        /// Sets the adapter's EnableIdentityRefresh before updating this single row, then returns
        /// the same row object. Anything Update writes back into the row is therefore visible to
        /// the caller.
        /// </summary>
        public BDataSet.T_ksiazkiRow AktualizujWoluminWithIdentity(BDataSet.T_ksiazkiRow dataRow)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                da.EnableIdentityRefresh = true;
                da.Update(dataRow);
                return dataRow;
            }
        }

        /// <summary>
        /// Reads T_ksiazki by inventory number through FillByNrInwentarzowy, with no signature
        /// fallback like the one in WczytajKsiazkiNieWycofaneWgNrInw.
        /// </summary>
        public BDataSet PobierzWoluminWgNrInwentarzowego(int numer)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByNrInwentarzowy(dataSet.T_ksiazki, numer);
                return dataSet;
            }
        }

        /// <summary>
        /// Inventory-number lookup into the caller's data set.
        /// </summary>
        public BDataSet PobierzWoluminWgNrInwentarzowego(int numer, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                da.FillByNrInwentarzowy(dataSet.T_ksiazki, numer);
                return dataSet;
            }
        }

        /// <summary>
        /// Reads T_ksiazki by signature string through FillBySygnatura, passing the string as
        /// given.
        /// </summary>
        public BDataSet PobierzWoluminWgSygnatury(string sygnatura)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillBySygnatura(dataSet.T_ksiazki, sygnatura);
                return dataSet;
            }
        }

        /// <summary>
        /// Signature lookup into the caller's data set.
        /// </summary>
        public BDataSet PobierzWoluminWgSygnatury(string sygnatura, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                da.FillBySygnatura(dataSet.T_ksiazki, sygnatura);
                return dataSet;
            }
        }

        /// <summary>
        /// Reads one volume by its id through FillById.
        /// </summary>
        public BDataSet PobierzWoluminWgId(int id)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillById(dataSet.T_ksiazki, id);
                return dataSet;
            }
        }

        /// <summary>
        /// Id lookup into the caller's data set.
        /// </summary>
        public BDataSet PobierzWoluminWgId(int id, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ksiazkiTableAdapter())
            {
                da.FillById(dataSet.T_ksiazki, id);
                return dataSet;
            }
        }

        #endregion Woluminy

        #region UKD

        /// <summary>
        /// Reads T_ukd rows by symbol through FillBySymbol; the symbol is not altered here.
        /// </summary>
        public BDataSet PobierzUKDWgSymbolu(string symbol)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ukdTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillBySymbol(dataSet.T_ukd, symbol);
                return dataSet;
            }
        }

        /// <summary>
        /// Symbol lookup into the caller's data set.
        /// </summary>
        public BDataSet PobierzUKDWgSymbolu(string symbol, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ukdTableAdapter())
            {
                da.FillBySymbol(dataSet.T_ukd, symbol);
                return dataSet;
            }
        }

        /// <summary>
        /// Reads T_ukd by id.
        /// </summary>
        public BDataSet PobierzUKD(int id)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ukdTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillById(dataSet.T_ukd, id);
                return dataSet;
            }
        }

        /// <summary>
        /// Id lookup into the caller's data set.
        /// </summary>
        public BDataSet PobierzUKD(int id, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ukdTableAdapter())
            {
                da.FillById(dataSet.T_ukd, id);
                return dataSet;
            }
        }

        /// <summary>
        /// Loads every T_ukd row the adapter's Fill selects.
        /// </summary>
        public BDataSet PobierzUKDs()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ukdTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.T_ukd);
                return dataSet;
            }
        }

        /// <summary>
        /// Full load into the caller's data set.
        /// </summary>
        public BDataSet PobierzUKDs(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ukdTableAdapter())
            {
                da.Fill(dataSet.T_ukd);
                return dataSet;
            }
        }

        /// <summary>
        /// Writes the pending changes of T_ukd. UKD entries are not cached, so no refresh flag is
        /// set.
        /// </summary>
        public BDataSet AktualizujUKDs(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_ukdTableAdapter())
            {
                da.Update(dataSet.T_ukd);
                return dataSet;
            }
        }

        #endregion UKD

        #region Wypozyczenia

        /// <summary>
        /// Loads T_wypozyczenia through the plain Fill.
        /// </summary>
        public BDataSet PobierzWypozyczenia()
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.Fill(dataSet.T_wypozyczenia);
                return dataSet;
            }
        }

        /// <summary>
        /// Full loan load into the caller's data set.
        /// </summary>
        public BDataSet PobierzWypozyczenia(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                da.Fill(dataSet.T_wypozyczenia);
                return dataSet;
            }
        }

        /// <summary>
        /// Returns every loan of the volume via FillByKsiazka, whereas
        /// PobierzAktualneWypozyczenieWgKsiazkaId uses FillByActKsiazka for the same id.
        /// </summary>
        public BDataSet PobierzWypozyczeniaWgKsiazkaId(int ksiazkaId)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByKsiazka(dataSet.T_wypozyczenia, ksiazkaId);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByKsiazka into the caller's data set.
        /// </summary>
        public BDataSet PobierzWypozyczeniaWgKsiazkaId(int ksiazkaId, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                da.FillByKsiazka(dataSet.T_wypozyczenia, ksiazkaId);
                return dataSet;
            }
        }

        /// <summary>
        /// Fills T_wypozyczenia through FillByActKsiazka for one volume id. ZwrocWoluminTeraz and
        /// ProlongujWoluminTeraz act on row 0 of the table this fills.
        /// </summary>
        public BDataSet PobierzAktualneWypozyczenieWgKsiazkaId(int ksiazkaId)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByActKsiazka(dataSet.T_wypozyczenia, ksiazkaId);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByActKsiazka into the caller's data set.
        /// </summary>
        public BDataSet PobierzAktualneWypozyczenieWgKsiazkaId(int ksiazkaId, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                da.FillByActKsiazka(dataSet.T_wypozyczenia, ksiazkaId);
                return dataSet;
            }
        }

        /// <summary>
        /// Fills the loans selected by FillByActCzytelnik for one reader id.
        /// </summary>
        public BDataSet PobierzAktualneWypozyczeniaWgCzytelnikId(int czytelnikId)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                BDataSet dataSet = new BDataSet();
                da.FillByActCzytelnik(dataSet.T_wypozyczenia, czytelnikId);
                return dataSet;
            }
        }

        /// <summary>
        /// FillByActCzytelnik into the caller's data set.
        /// </summary>
        public BDataSet PobierzAktualneWypozyczeniaWgCzytelnikId(int czytelnikId, BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                da.FillByActCzytelnik(dataSet.T_wypozyczenia, czytelnikId);
                return dataSet;
            }
        }

        /// <summary>
        /// Stamps DateTime.Now, in local time, as the return date on the first row of
        /// T_wypozyczenia only, then saves the whole table. The caller must place the intended loan
        /// at index 0; an empty table makes the index throw.
        /// </summary>
        public BDataSet ZwrocWoluminTeraz(BDataSet dataSet)
        {
            dataSet.T_wypozyczenia[0].data_zwrotu = DateTime.Now;
            return AktualizujWypozyczenie(dataSet);
        }

        /// <summary>
        /// Same single-row rule: only row 0 gets the new expected return date.
        /// AktualizujWypozyczenie then writes every pending change in T_wypozyczenia, including any
        /// other edited rows.
        /// </summary>
        public BDataSet ProlongujWoluminTeraz(DateTime przewidywanaDataZwrotu, BDataSet dataSet)
        {
            dataSet.T_wypozyczenia[0].przewidywana_data_zwrotu = przewidywanaDataZwrotu;
            return AktualizujWypozyczenie(dataSet);
        }

        /// <summary>
        /// The save step shared by lending, returning and extending. It writes only T_wypozyczenia
        /// and returns the same data set.
        /// </summary>
        public BDataSet AktualizujWypozyczenie(BDataSet dataSet)
        {
            using (var da = new PririMex.Biblioteka.BDataSetTableAdapters.T_wypozyczeniaTableAdapter())
            {
                da.Update(dataSet.T_wypozyczenia);
                return dataSet;
            }
        }

        /// <summary>
        /// Builds a new loan row from the arguments, adds it to the caller's T_wypozyczenia and
        /// saves through AktualizujWypozyczenie. The row goes out as an insert, together with any
        /// other pending changes in that table. data_zwrotu is not assigned here.
        /// </summary>
        public BDataSet WypozyczWolumin(int czytelnikId, int woluminId, DateTime dataWyp, DateTime dataZwrPrzewidywana, BDataSet dataSet)
        {
            var dataRow = dataSet.T_wypozyczenia.NewT_wypozyczeniaRow();
            dataRow.czytelnik_id = czytelnikId;
            dataRow.data_wypozyczenia = dataWyp;
            dataRow.ksiazka_id = woluminId;
            dataRow.przewidywana_data_zwrotu = dataZwrPrzewidywana;
            // The wypozyczajacy column is filled before the row is added, so the insert carries
            // it.
            dataRow.wypozyczajacy = ResourceTable.i(-1960212851);
            // Adding the row puts it in the Added state, which is what makes the following Update
            // issue an insert for it.
            dataSet.T_wypozyczenia.AddT_wypozyczeniaRow(dataRow);
            return AktualizujWypozyczenie(dataSet);
        }

        #endregion Wypozyczenia
    }
}
