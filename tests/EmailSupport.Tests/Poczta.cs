/*
 * Helpers for the e-mail tests: each builds a message to a fresh address and later finds the copy
 * the local SMTP server saved for it.
 */
using System;
using System.IO;
using System.Threading;
using PririMex.EmailSupport;

static class Poczta
{
    /// <summary>
    /// A GUID in each address keeps messages from different tests apart in the shared mail folder.
    /// </summary>
    public static string Adres() => "czytelnik." + Guid.NewGuid().ToString("N") + "@example.com";

    public static EmailMessage Wiadomosc(string adres) => new EmailMessage
    {
        SenderAddress = "biblioteka@example.com", SenderName = "Biblioteka", RecipientAddress = adres,
        RecipientName = "Jan Nowak", Subject = "Zaległości", Message = "Termin mija jutro."
    };

    // The message that tests/smtp_server.py saved for this recipient or subject.
    public static string Odebrana(string szukane)
    {
        // The folder can be set through SMTP_MAILDIR; polling 50 times with 100 ms sleeps waits
        // about five seconds for delivery.
        string katalog = Environment.GetEnvironmentVariable("SMTP_MAILDIR") ?? "/tmp/pririmex-mail";
        for (int i = 0; i < 50; i++, Thread.Sleep(100))
            foreach (string plik in Directory.GetFiles(katalog, "*.eml"))
                if (File.ReadAllText(plik).Contains(szukane))
                    return File.ReadAllText(plik);
        // If nothing arrives, the empty string makes the callers' Contains or StartsWith asserts
        // fail instead of throwing here.
        return "";
    }
}
