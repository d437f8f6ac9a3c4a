// Stand-in for the program's hidden string table: it decodes nothing and gives back each id as text.
internal static class StringTable
{
    public static string GetString(int id)
        {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
}
