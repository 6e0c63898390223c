/*
 * Drives the reader details control. Typing a number and pressing Enter, or setting CzytelnikID,
 * finds the reader, fills the loan and fee labels and raises czytelnikSelected. An empty or
 * unknown number shows a message and raises no event, and clearing raises an event with no id.
 * Pokaz attaches the handler that collects events into _zdarzenia only after the expected load
 * error has been checked and dropped.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using PririMex.Biblioteka;
using Xunit;

public class UCSzczegolyCzytelnikTests : TestUi
{
    /// <summary>
    /// These texts are compared as they stand with the labels: Zalega for a reader with a loan 2
    /// days overdue, NieZalega for one with a loan due today, and Puste after clearing.
    /// </summary>
    private const string Zalega = "-991802845", NieZalega = "-991800709", Puste = "-991801693";
    private readonly List<MyEventArgs> _zdarzenia = new List<MyEventArgs>();

    private UCSzczegolyCzytelnik Pokaz()
    {
        var uc = Pokaz(new UCSzczegolyCzytelnik());
        // Load stops at its first binding: the stand-in's property name "-991798627" does not exist.
        Assert.Contains("'-991798627'", Assert.Single(Bledy).Message);
        // Dropping the recorded load error keeps Ui from failing on it.
        Bledy.Clear();
        uc.czytelnikSelected += (s, e) => _zdarzenia.Add(e);
        return uc;
    }

    [Fact]
    public void NumerIEnterZnajdujaCzytelnikaZWypozyczeniamiIZaleglosciami()
    {
        int id = Czytelnik("A1");
        Wypozycz(id, Wolumin("Lalka"), -2);
        Wypozycz(id, Wolumin("Faraon"), 5);
        Ui(() =>
        {
            var uc = Pokaz();
            uc.NumerCzytelnika = "A1";
            // A WM_CHAR of carriage return acts as the Enter key that starts the search.
            Wpisz(Pole<TextBox>(uc, "txtNrCzytelnika"), '\r');
            // Both loans count as active, the overdue one and the current one.
            Assert.Equal("2", Tekst(uc, "lblActiveLoans"));
            Assert.Equal(Zalega, Tekst(uc, "lblFee"));
            var e = Assert.Single(_zdarzenia);
            Assert.Equal(id, e.Id);
            // A search started by Enter asks the host to move the focus.
            Assert.True(e.UstawFocus);
        });
    }

    [Fact]
    public void CzytelnikIDWyszukujeWgIdIWpisujeNumer()
    {
        // Writing another reader first gives the reader looked up a later id, so a lookup that
        // took the first row would fail.
        Czytelnik("A1");
        int id = Czytelnik("B2");
        // Due today (dni 0), so this loan is not overdue.
        Wypozycz(id, Wolumin("Lalka"), 0);
        Ui(() =>
        {
            var uc = Pokaz();
            uc.CzytelnikID = id;
            Assert.Equal("B2", uc.NumerCzytelnika);
            Assert.Equal("1", Tekst(uc, "lblActiveLoans"));
            Assert.Equal(NieZalega, Tekst(uc, "lblFee"));
            Assert.Equal(id, Assert.Single(_zdarzenia).Id);
        });
    }

    [Fact]
    public void PustyINieznanyNumerDajaKomunikatBezZdarzenia()
    {
        Czytelnik("A1");
        Ui(() =>
        {
            var uc = Pokaz();
            // The empty number and then the unknown X9 each give one message, in that order.
            Pole<Button>(uc, "btnSzukaj").PerformClick();
            uc.NumerCzytelnika = "X9";
            Wpisz(Pole<TextBox>(uc, "txtNrCzytelnika"), '\r');
            Assert.Equal(new[] { "-991802405", "-991802865" }, Okna.Odbierz());
            Assert.Empty(_zdarzenia);
            Assert.Null(uc.CzytelnikID);
        });
    }

    [Fact]
    public void CzyszczenieZglaszaBrakCzytelnika()
    {
        int id = Czytelnik("A1");
        Wypozycz(id, Wolumin("Lalka"), -2);
        Ui(() =>
        {
            var uc = Pokaz();
            uc.CzytelnikID = id;
            // Drops the event raised by setting CzytelnikID, so only the clearing's event is
            // counted.
            _zdarzenia.Clear();
            Pole<Button>(uc, "btnUsunFiltry").PerformClick();
            var e = Assert.Single(_zdarzenia);
            Assert.Null(e.Id);
            // Clearing does not ask the host to move the focus.
            Assert.False(e.UstawFocus);
            Assert.Null(uc.CzytelnikID);
            Assert.Equal("", uc.NumerCzytelnika);
            Assert.Equal(Puste, Tekst(uc, "lblActiveLoans"));
            Assert.Equal(Puste, Tekst(uc, "lblFee"));
        });
    }
}
