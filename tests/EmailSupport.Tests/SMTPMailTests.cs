/*
 * Tests for SMTPMail: loading the body from a file, replacing its marked fields from a
 * BMailIdList, and sending to two recipients with an attachment and a read-receipt request through
 * the local SMTP server. A second fact checks that a refused login makes send return false.
 */
using System;
using System.IO;
using System.Net.Mail;
using PririMex.EmailSupport;
using Xunit;
using static Poczta;

public class SMTPMailTests
{
    /// <summary>
    /// The body file is deleted right after loading, so the mail keeps the body text in memory.
    /// </summary>
    static SMTPMail List(string temat, string tresc)
    {
        var mail = new SMTPMail { SMTPServer = "localhost", From = new MailAddress("biblioteka@example.com"), Subject = temat };
        string plik = Path.GetTempFileName();
        File.WriteAllText(plik, tresc);
        Assert.True(mail.setBodyFromFile(plik, true));
        File.Delete(plik);
        return mail;
    }

    [Fact]
    public void SendDeliversBodyFromFileWithAttachmentToTwoRecipients()
    {
        string temat = Guid.NewGuid().ToString("N"), a1 = Adres(), a2 = Adres();
        // Traced: each span from begin to end, together with the key repeated after end, is
        // replaced by the key's value. "Witaj … imie !" becomes "Witaj Jan!", as the assert below
        // shows.
        var mail = List(temat, "Witaj <!--:begin:--> imie <!--:replace:-->Czytelniku<!--:end:--> imie ! Oddaj <!--:begin:--> tytul <!--:replace:-->ksiazke<!--:end:--> tytul .");
        var lista = new BMailIdList();
        lista.addFrom("imie", "Jan");
        lista.addFrom("tytul", "Lalka");
        Assert.True(mail.replaceFromBMailIdList(lista));
        string zalacznik = Path.GetTempFileName();
        File.WriteAllText(zalacznik, "zalacznik");
        // Assigning To a second time adds a recipient rather than replacing the first; both appear
        // as envelope recipients.
        mail.To = new MailAddress(a1);
        mail.To = new MailAddress(a2);
        mail.Attach = zalacznik;
        mail.NotifyTo = "biblioteka@example.com";
        Assert.True(mail.send());
        File.Delete(zalacznik);
        string odebrana = Odebrana(temat);
        Assert.Contains("X-Rcpt-To: " + a1 + "\r\nX-Rcpt-To: " + a2 + "\r\n", odebrana);
        Assert.Contains("\r\n\r\nWitaj Jan! Oddaj Lalka.\r\n", odebrana);
        Assert.Contains("\r\nDisposition-Notification-To: biblioteka@example.com\r\n", odebrana);
        // The attachment part gives the file's name and then its content, encoded.
        Assert.Contains("filename=" + Path.GetFileName(zalacznik) + "\r\n\r\nemFsYWN6bmlr\r\n", odebrana);
    }

    [Fact]
    public void SendReturnsFalseWhenLoginRefused()
    {
        var mail = List(Guid.NewGuid().ToString("N"), "Witaj");
        mail.To = new MailAddress(Adres());
        mail.SMTPUserName = "biblioteka";
        mail.SMTPPassword = "zle";
        // The refused login is reported by send returning false, not by an exception.
        Assert.False(mail.send());
    }
}
