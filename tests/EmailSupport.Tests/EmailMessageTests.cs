/*
 * Tests for EmailMessage sending to a pickup folder, to the SMTP server on the local machine at
 * port 25, and to a stub server on a free port. Messages delivered to the local server are read
 * back by Poczta.Odebrana, keyed by a unique recipient address. The stub server checks that a
 * login is never sent over a connection without STARTTLS.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using PririMex.EmailSupport;
using Xunit;
using static Poczta;

public class EmailMessageTests
{
    [Fact]
    public void SendToPickupFolderWritesEnvelopeSubjectAndBothParts()
    {
        // A fresh folder named by a GUID, so that the single file found in it can only be this
        // message.
        string katalog = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
        string adres = Adres();
        Wiadomosc(adres).Send(katalog);
        // The "\\" appended to the folder is a separator under MONO_IOMAP=all, as on Windows.
        string tekst = File.ReadAllText(Assert.Single(Directory.GetFiles(katalog, "*.em7")));
        // The folder is deleted before the asserts, so it is removed even when one of them fails.
        Directory.Delete(katalog, true);
        // The non-ASCII subject goes out as an RFC 2047 encoded-word with UTF-8 and Q encoding.
        Assert.Contains("Subject: =?UTF-8?Q?Zaleg=C5=82o=C5=9Bci?=\r\n", tekst);
        Assert.Contains("Sendfrom: Biblioteka <biblioteka@example.com>\r\nRecipient: Jan Nowak <" + adres + ">\r\n", tekst);
        Assert.Contains("text/html; encoding=utf-8\r\nContent-transfer-encoding: 8bit\r\n\r\nTermin mija jutro.\r\n", tekst);
        // The HTML part and the plain-text part carry the same text, unencoded, as 8-bit.
        Assert.Contains("text/plain; encoding=utf-8\r\nContent-transfer-encoding: 8bit\r\n\r\nTermin mija jutro.\r\n", tekst);
    }

    [Fact]
    public void SendDeliversFromSenderToRecipient()
    {
        string adres = Adres();
        Wiadomosc(adres).Send("127.0.0.1", 25);
        // The first lines are the envelope sender and recipient as recorded by the receiving
        // server.
        Assert.StartsWith("X-Mail-From: biblioteka@example.com\r\nX-Rcpt-To: " + adres + "\r\n", Odebrana(adres));
    }

    [Fact]
    public void SendWithoutNamesDelivers()
    {
        string adres = Adres();
        EmailMessage wiadomosc = Wiadomosc(adres);
        wiadomosc.SenderName = null;
        wiadomosc.RecipientName = null;
        wiadomosc.Send("127.0.0.1", 25);
        // With null names, the display name is empty, leaving two spaces before the address.
        Assert.Contains("Sendfrom:  <biblioteka@example.com>\r\nRecipient:  <" + adres + ">\r\n", Odebrana(adres));
    }

    [Fact]
    public void SendWithAcceptedLoginReachesServer()
    {
        string adres = Adres();
        // The local server accepts this login, so the message arrives.
        Wiadomosc(adres).Send("localhost", 25, "biblioteka", "haslo");
        Assert.Contains("X-Rcpt-To: " + adres + "\r\n", Odebrana(adres));
    }

    [Fact]
    public void SendWithLoginKeepsPasswordFromServerWithoutStarttls()
    {
        // Port 0 lets the system pick a free port, read back from LocalEndpoint.
        var serwer = new TcpListener(IPAddress.Loopback, 0);
        serwer.Start();
        string odebrane = "";
        // The stub greets, reads the client's first line, offers AUTH but not STARTTLS, then reads
        // one more line, where a client ignoring the missing STARTTLS would start AUTH.
        var watek = new Thread(() =>
        {
            using (TcpClient klient = serwer.AcceptTcpClient())
            {
                var czytnik = new StreamReader(klient.GetStream());
                var pisarz = new StreamWriter(klient.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                pisarz.WriteLine("220 localhost");
                odebrane += czytnik.ReadLine();
                pisarz.WriteLine("250-localhost\r\n250 AUTH LOGIN PLAIN");
                odebrane += czytnik.ReadLine();
            }
        });
        watek.Start();
        Exception e = Assert.Throws<Exception>(() => Wiadomosc(Adres()).Send("127.0.0.1", ((IPEndPoint)serwer.LocalEndpoint).Port, "biblioteka", "haslo"));
        // Join makes sure the thread has finished appending to odebrane before it is checked.
        watek.Join();
        serwer.Stop();
        Assert.StartsWith("SMTP Error.\r\nSTARTTLS not supported by server", e.Message);
        // No AUTH line reached the stub, so the password was never sent.
        Assert.DoesNotContain("AUTH", odebrane);
    }

    [Fact]
    public void SendWithRefusedLoginThrows()
    {
        // The local server refuses this password, and Send reports it with a plain Exception.
        Exception e = Assert.Throws<Exception>(() => Wiadomosc(Adres()).Send("localhost", 25, "biblioteka", "zle"));
        Assert.StartsWith("Username and Password not accepted.", e.Message);
    }
}
