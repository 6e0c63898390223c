using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using BibliotekaDataAccess;
using BusinessLayer;
using Npgsql;
using PririMex.Biblioteka;
using Xunit;

// One database and one display for all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on empty tables, writes its data through DataAccess, does its UI work in Ui.</summary>
public abstract class TestUi
{
    protected static readonly DataAccess<NpgsqlConnection> Da = new DataAccess<NpgsqlConnection>();
    /// <summary>What handlers threw inside the message loop (Application.ThreadException); Ui fails on any left.</summary>
    protected static readonly List<Exception> Bledy = new List<Exception>();

    protected TestUi()
    {
        using (var c = new NpgsqlConnection(Polaczenie.ConnectionString))
        {
            c.Open();
            var tabele = new NpgsqlCommand("SELECT string_agg(quote_ident(tablename), ', ') FROM pg_tables WHERE schemaname = 'public'", c).ExecuteScalar();
            new NpgsqlCommand("TRUNCATE " + tabele + " RESTART IDENTITY CASCADE", c).ExecuteNonQuery();
        }
    }

    protected static int Czytelnik(string nr, string email = "jan@example.com")
    {
        var ds = new BDataSet();
        var r = ds.T_czytelnicy.NewRow();
        r["nr_czytelnika"] = nr; r["imie"] = "Jan"; r["nazwisko"] = "Nowak"; r["adres_email"] = email;
        ds.T_czytelnicy.Rows.Add(r);
        Da.AktualizujDaneCzytelnika(ds);
        return (int)r["czytelnik_id"];
    }

    protected static int Wolumin(string tytul)
    {
        var r = new BDataSet().T_ksiazki.NewRow();
        r["tytul"] = tytul; r["autor"] = "Prus";
        r.Table.Rows.Add(r);
        return (int)Da.AktualizujWoluminWithIdentity((BDataSet.T_ksiazkiRow)r)["ksiazka_id"];
    }

    /// <summary>Lends the volume, due dni days from today (negative: overdue).</summary>
    protected static void Wypozycz(int czytelnik, int wolumin, int dni) =>
        Da.WypozyczWolumin(czytelnik, wolumin, DateTime.Today.AddDays(dni - 30), DateTime.Today.AddDays(dni), new BDataSet());

    protected static string Data(int dni) => DateTime.Today.AddDays(dni).ToString("dd.MM.yyyy");

    /// <summary>Answers the modal forms of the running test.</summary>
    protected static Dialogi Okna;

    /// <summary>Runs body on a new STA thread, closes its forms, rethrows what it threw; fails on a
    /// dialog that the test did not take from Okna or an exception left in Bledy.</summary>
    protected static void Ui(Action body)
    {
        Exception blad = null;
        var t = new Thread(() =>
        {
            ThreadExceptionEventHandler h = (s, e) => Bledy.Add(e.Exception);
            Application.ThreadException += h;
            try
            {
                using (Okna = new Dialogi())
                {
                    body();
                    Assert.Empty(Okna.Odbierz());
                }
                Assert.Empty(Bledy);
            }
            catch (Exception e) { blad = e; }
            Application.ThreadException -= h;
            Bledy.Clear();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        Assert.True(t.Join(60000), "UI thread timed out");
        if (blad != null) ExceptionDispatchInfo.Capture(blad).Throw();
    }

    protected static T Pokaz<T>(T c) where T : Control
    {
        var f = new Form();
        f.Controls.Add(c);
        f.Show();
        Application.DoEvents();
        return c;
    }

    /// <summary>Types a character as the window system does: WM_CHAR to the control's own window procedure.</summary>
    protected static void Wpisz(Control c, char znak)
    {
        var m = Message.Create(c.Handle, 0x0102, (IntPtr)znak, IntPtr.Zero);
        c.WindowTarget.OnMessage(ref m);
    }

    /// <summary>An inner control of a user control (a private field), and its text.</summary>
    protected static T Pole<T>(object o, string nazwa) =>
        (T)o.GetType().GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

    protected static string Tekst(object o, string nazwa) => Pole<Control>(o, nazwa).Text;
}

/// <summary>
/// While it lives, a timer of the UI thread finds each modal form (MessageBox, KomunikatOkForm),
/// records its text and closes it with Odpowiedz.
/// </summary>
public sealed class Dialogi : IDisposable
{
    public DialogResult Odpowiedz = DialogResult.OK;
    private readonly List<string> _teksty = new List<string>();
    private readonly HashSet<Form> _obsluzone = new HashSet<Form>();
    private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 50 };

    public Dialogi()
    {
        _timer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && _obsluzone.Add(f)).ToList())
            {
                // Mono's MessageBox form paints its text from a field; KomunikatOkForm shows it in its label.
                var pole = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                _teksty.Add(pole != null ? (string)pole.GetValue(f) : Etykieta(f).Text);
                f.DialogResult = Odpowiedz;
            }
        };
        _timer.Start();
    }

    /// <summary>The texts of the forms answered since the last call.</summary>
    public string[] Odbierz()
    {
        var t = _teksty.ToArray();
        _teksty.Clear();
        return t;
    }

    private static Label Etykieta(Control c) =>
        c as Label ?? c.Controls.Cast<Control>().Select(Etykieta).FirstOrDefault(l => l != null);

    public void Dispose() => _timer.Dispose();
}
