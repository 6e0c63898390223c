/*
 * Drives the prolong control on a shown form. KsiazkaID shows the panel's inputs when set and
 * hides them when null. SetDataProlongaty puts today in the lending date and today plus the given
 * days in the new due date, and that due date follows later edits of the day count. Confirming
 * first asks a Yes/No question. For a lent volume it then writes the new due date and raises
 * ksiazkaProlongowana; for a returned one it shows a message, raises nothing and leaves the date
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PririMex.Biblioteka;
using Xunit;

public class UCProlongujTests : TestUi
{
    private const string Pytanie = "Czy na pewno chcesz prolongować wybrany wolumin?";

    /// <summary>
    /// Reads back the due date of the volume's first loan row. Each test lends the volume once, so
    /// that row is the loan under test.
    /// </summary>
    private static DateTime TerminZwrotu(int wolumin) =>
        Da.PobierzWypozyczeniaWgKsiazkaId(wolumin).T_wypozyczenia[0].przewidywana_data_zwrotu;

    /// <summary>The panel's inputs: its date boxes, day count, their labels and the confirm button.</summary>
    private static IEnumerable<Control> Pola(UCProlonguj uc) => Pole<Control>(uc, "nicePanel1").Controls.Cast<Control>();

    [Fact]
    public void KsiazkaIDPokazujeIUkrywaPola()
    {
        Ui(() =>
        {
            var uc = Pokaz(new UCProlonguj());
            Assert.All(Pola(uc), p => Assert.False(p.Visible, p.Name));
            // Volume 7 need not exist, since the tables start empty and only visibility is
            // checked.
            uc.KsiazkaID = 7;
            Assert.All(Pola(uc), p => Assert.True(p.Visible, p.Name));
            uc.KsiazkaID = null;
            Assert.All(Pola(uc), p => Assert.False(p.Visible, p.Name));
        });
    }

    [Fact]
    public void SetDataProlongatyILiczbaDniUstawiajaNowyTermin()
    {
        Ui(() =>
        {
            var uc = Pokaz(new UCProlonguj { KsiazkaID = 7 });
            uc.SetDataProlongaty(14);
            Assert.Equal(Data(0), Tekst(uc, "maskedTextBoxDataWypozyczenia"));
            Assert.Equal("14", Tekst(uc, "maskedTextBoxLiczbaDni"));
            Assert.Equal(Data(14), Tekst(uc, "maskedTextBoxProlongowanyDo"));
            // Editing the day count recomputes the due date as today + 30.
            Pole<MaskedTextBox>(uc, "maskedTextBoxLiczbaDni").Text = "30";
            Assert.Equal(Data(30), Tekst(uc, "maskedTextBoxProlongowanyDo"));
        });
    }

    [Fact]
    public void PotwierdzenieProlongujeWypozyczonyWolumin()
    {
        int k = Wolumin("Lalka");
        Wypozycz(Czytelnik("A1"), k, 3);
        Ui(() =>
        {
            var uc = Pokaz(new UCProlonguj { KsiazkaID = k });
            var zdarzenia = new List<MyEventArgs>();
            uc.ksiazkaProlongowana += (s, e) => zdarzenia.Add(e);
            uc.SetDataProlongaty(20);
            // The same answer closes every dialog, so Yes confirms the question and also closes
            // the success message.
            Okna.Odpowiedz = DialogResult.Yes;
            Pole<Button>(uc, "buttonPotwierdz").PerformClick();
            Assert.Equal(new[] { Pytanie, "Wybrany wolumin został prolongowany." }, Okna.Odbierz());
            // The event raised after a prolongation carries no id.
            Assert.Null(Assert.Single(zdarzenia).Id);
        });
        // The volume was due in 3 days. The new due date is counted from today, giving today + 20,
        // not today + 23 as adding 20 days to the old date would.
        Assert.Equal(DateTime.Today.AddDays(20), TerminZwrotu(k));
    }

    [Fact]
    public void NiewypozyczonyWoluminNieJestProlongowany()
    {
        int k = Wolumin("Lalka");
        Wypozycz(Czytelnik("A1"), k, 3);
        // Returning the loan leaves the volume without a current loan, while the loan row stays
        // for TerminZwrotu to read.
        Da.ZwrocWoluminTeraz(Da.PobierzAktualneWypozyczenieWgKsiazkaId(k));
        Ui(() =>
        {
            var uc = Pokaz(new UCProlonguj { KsiazkaID = k });
            bool zdarzenie = false;
            uc.ksiazkaProlongowana += (s, e) => zdarzenie = true;
            uc.SetDataProlongaty(20);
            Okna.Odpowiedz = DialogResult.Yes;
            Pole<Button>(uc, "buttonPotwierdz").PerformClick();
            Assert.Equal(new[] { Pytanie, "Podany wolumin nie jest wypożyczony." }, Okna.Odbierz());
            Assert.False(zdarzenie);
        });
        // The returned loan keeps its due date of today + 3.
        Assert.Equal(DateTime.Today.AddDays(3), TerminZwrotu(k));
    }
}
