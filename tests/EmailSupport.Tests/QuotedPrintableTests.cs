using System.Text;
using PririMex.EmailSupport;
using Xunit;

public class QuotedPrintableTests
{
    [Fact]
    public void Smoke()
    {
        Assert.Equal("abc", QuotedPrintable.Encode("abc", Encoding.UTF8));
    }
}
