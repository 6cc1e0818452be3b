using System;
using System.Globalization;

/// <summary>
/// Lenient number parsing for INI values and text boxes: a value that does not parse gives the
/// fallback (0 unless given) instead of throwing.
/// </summary>
public static class SIString
{
    public static int TryInt(string s)
    {
        return TryInt(s, 0);
    }

    public static int TryInt(string s, int def)
    {
        int v;
        if (s != null && int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) return v;
        return def;
    }

    /// <summary>
    /// Accepts group separators and a sign, so "-1,234.50" gives -1234.50.
    /// </summary>
    public static decimal TryDec(string s)
    {
        decimal v;
        if (s != null && decimal.TryParse(s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out v)) return v;
        return 0m;
    }
}
