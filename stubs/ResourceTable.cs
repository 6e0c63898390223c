// Stand-in for the hidden-string table of the original build: it returns the key as text, the same
// for the same key, and nothing else. The real strings are not part of the project.
internal static class ResourceTable
{
    internal static string i(int n)
    {
        return n.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
