/*
 * Drives the notice control on a shown form against the test database. Initialize with a reader
 * fills in the reader's address and enables the loans panel, and Initialize with nulls disables it
 * and clears the texts. Choosing the overdue notice fills the subject and an HTML body listing
 * only that reader's overdue loans. Sending checks the address, the subject and the body in that
 * order, with one message per click. A complete send goes to the SMTP server on localhost, whose
 * mail the last test looks for as .eml files in a directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PririMex.Biblioteka;
using Xunit;

public class UCPowiadomieniaTests : TestUi
{
    private const string Informacja = "Nie można wysłać e-maila: nie wypełniono pola ";

    /// <summary>
    /// Initialize takes the reader id, mail login, server, password, sender address and library
    /// name, in that order. The sender and the library name come back in the mail envelope and in
    /// the subject.
    /// </summary>
    private static UCPowiadomienia Pokaz(int czytelnik)
    {
        var uc = Pokaz(new UCPowiadomienia());
        uc.Initialize(czytelnik, "biblioteka", "localhost", "haslo", "biblioteka@example.com", "Biblioteka Testowa");
        return uc;
    }

    /// <summary>Chooses the overdue notice. Its handler sets subject and body, then the preview line
    /// throws: Mono's WebBrowser has no engine, webBrowser.Document is null.</summary>
    private static void WybierzZaleglosci(UCPowiadomienia uc)
    {
        // The assignment runs inside Record.Exception. IsType demands exactly
        // NullReferenceException, so any other failure of the handler still fails the test.
        Assert.IsType<NullReferenceException>(Record.Exception(() => Pole<ComboBox>(uc, "cbxTyp").SelectedItem = "Oddanie zaległości"));
    }

    [Fact]
    public void InitializeWypelniaAdresANullWylaczaICzysci()
    {
        int id = Czytelnik("A1");
        Ui(() =>
        {
            var uc = Pokaz(id);
            Assert.Equal("jan@example.com", Tekst(uc, "txtEMail"));
            Assert.True(Pole<Control>(uc, "pnlWypozyczenia").Enabled);
            // A subject typed before the reset shows that Initialize with nulls clears the texts
            // as well as the address.
            Pole<TextBox>(uc, "txtTemat").Text = "Temat";
            uc.Initialize(null, null, null, null, null, null);
            Assert.False(Pole<Control>(uc, "pnlWypozyczenia").Enabled);
            Assert.Equal("", Tekst(uc, "txtEMail"));
            Assert.Equal("", Tekst(uc, "txtTemat"));
        });
    }

    [Fact]
    public void PowiadomienieOZaleglosciachWymieniaTylkoZaleglosciCzytelnika()
    {
        int id = Czytelnik("A1"), inny = Czytelnik("B2");
        // There are three loans: the reader's own loan due 3 days ago, the reader's current loan
        // due in 3 days, and another reader's overdue loan. Only the first may appear in the
        // notice.
        Wypozycz(id, Wolumin("Lalka"), -3);
        Wypozycz(id, Wolumin("Faraon"), 3);
        Wypozycz(inny, Wolumin("Emancypantki"), -3);
        Ui(() =>
        {
            var uc = Pokaz(id);
            WybierzZaleglosci(uc);
            Assert.Equal("Biblioteka Testowa - informacja o zaległościach", Tekst(uc, "txtTemat"));
            string tresc = Tekst(uc, "txtKomunikat");
            // The body is HTML, so quotes and spaces arrive as &quot; and &nbsp;. Data(-3) gives
            // the due date as dd.MM.yyyy, and [1] follows the listed loan.
            Assert.Contains("Prus, Lalka &quot;Data zwrotu:&nbsp;" + Data(-3) + "&quot;&nbsp;[1]", tresc);
            Assert.DoesNotContain("Faraon", tresc);
            Assert.DoesNotContain("Emancypantki", tresc);
            // A second listed loan would bring [2], so its absence means exactly one loan was
            // listed.
            Assert.DoesNotContain("[2]", tresc);
        });
    }

    [Fact]
    public void WysylanieSprawdzaAdresTematITresc()
    {
        int id = Czytelnik("A1");
        Ui(() =>
        {
            var uc = Pokaz(id);
            var wyslij = Pole<Button>(uc, "btnWyslijEMail");
            // Each click supplies one more field, so the dialogs come in the order address,
            // subject, body. The body is still empty on the last click because no notice type was
            // chosen.
            Pole<TextBox>(uc, "txtEMail").Text = "";
            wyslij.PerformClick();
            Pole<TextBox>(uc, "txtEMail").Text = "jan@example.com";
            wyslij.PerformClick();
            Pole<TextBox>(uc, "txtTemat").Text = "Temat";
            wyslij.PerformClick();
            // Dialogi closed each MessageBox with OK and kept its text. Informacja is the shared
            // start of the three messages.
            Assert.Equal(new[] { Informacja + "adresu e-mail.", Informacja + "tematu.", Informacja + "treści." }, Okna.Odbierz());
        });
    }

    [Fact]
    public void WysylaPowiadomienieDoSerweraPoczty()
    {
        // A fresh address for each run lets the search below pick this test's mail out of files
        // left by earlier runs.
        string adres = "czytelnik." + Guid.NewGuid().ToString("N") + "@example.com";
        int id = Czytelnik("A1", adres);
        Wypozycz(id, Wolumin("Lalka"), -3);
        Ui(() =>
        {
            var uc = Pokaz(id);
            WybierzZaleglosci(uc);
            Pole<Button>(uc, "btnWyslijEMail").PerformClick();
            // The success message is the only dialog expected.
            Assert.Equal(new[] { "E-mail został wysłany." }, Okna.Odbierz());
        });
        // The mail directory comes from SMTP_MAILDIR, or /tmp/pririmex-mail when that is unset.
        // Assert.Single fails if no file, or more than one, names this address as recipient.
        string katalog = Environment.GetEnvironmentVariable("SMTP_MAILDIR") ?? "/tmp/pririmex-mail";
        string list = Assert.Single(Directory.GetFiles(katalog, "*.eml").Select(File.ReadAllText), t => t.Contains("X-Rcpt-To: " + adres));
        // The envelope sender is the fourth argument given to Initialize.
        Assert.StartsWith("X-Mail-From: biblioteka@example.com\r\n", list);
        // The body arrives quoted-printable, where =\r\n marks a soft line break. Removing it
        // rejoins split lines before matching.
        Assert.Contains("Prus, Lalka &quot;Data zwrotu:&nbsp;" + Data(-3), list.Replace("=\r\n", ""));
    }
}
