// Stand-in for the hidden-string lookup of the original build: it returns the key as text, the same
// for the same key, and nothing else. The real strings are not part of the project.
internal static class StringLookup
{
    internal static string ah(int n)
    {
        return n.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
