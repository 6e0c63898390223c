/*
 * Tests for QuotedPrintable.Encode on multi-byte UTF-8 text and on its soft line breaks.
 */
using System.Linq;
using System.Text;
using PririMex.EmailSupport;
using Xunit;

public class QuotedPrintableTests
{
    [Fact]
    public void EscapesEachByteOfPolishAndOtherLetters()
    {
        // Each byte of a multi-byte character becomes its own escape in upper-case hex, while
        // spaces and ASCII letters pass through unchanged.
        Assert.Equal("Zaleg=C5=82o=C5=9Bci =C3=93smy dzie=C5=84", QuotedPrintable.Encode("Zaległości Ósmy dzień", Encoding.UTF8));
        Assert.Equal("Caf=C3=A9 5 =E2=82=AC", QuotedPrintable.Encode("Café 5 €", Encoding.UTF8));
    }

    [Fact]
    public void BreaksLongLineBefore76Characters()
    {
        // Twenty "ł" are 40 bytes, or 120 characters once escaped. Twelve escapes (72) plus the
        // soft-break "=" fit within 76, a thirteenth would not, so the remaining 8 go on the
        // second line. Splitting on '\n' leaves the '\r' of the CRLF.
        string[] lines = QuotedPrintable.Encode(new string('ł', 20), Encoding.UTF8).Split('\n');
        Assert.Equal("=C5=82=C5=82=C5=82=C5=82=C5=82=C5=82=C5=82=C5=82=C5=82=C5=82=C5=82=C5=82=\r", lines[0]);
        Assert.Equal(string.Concat(Enumerable.Repeat("=C5=82", 8)), lines[1]);
    }
}
