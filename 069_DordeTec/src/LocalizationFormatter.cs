using System.Linq;

/// <summary>Joins the parts of a display text that are not empty with spaces.</summary>
public static class LocalizationFormatter
{
    public static string Format(params string[] parts)
    {
        return string.Join(" ", parts.Where(part => !string.IsNullOrEmpty(part)));
    }
}
