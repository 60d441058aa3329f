using System.DirectoryServices;
using System.Security.Principal;

/// <summary>Reads a directory search result's objectSid as its text form (S-1-5-...); null when it has none.</summary>
internal static class SearchResultHelper
{
    public static string GetObjectSid(SearchResult searchResult)
    {
        ResultPropertyValueCollection values = searchResult.Properties["objectSid"];
        return values.Count == 0 ? null : new SecurityIdentifier((byte[])values[0], 0).Value;
    }
}
