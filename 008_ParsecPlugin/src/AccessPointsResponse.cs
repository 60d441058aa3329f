using System.Collections.Generic;

/// <summary>
/// The access points of a Parsec domain, by id and name.
/// </summary>
internal class AccessPointsResponse
{
    public List<AccessPointItem> AccessPoints { get; set; } = new List<AccessPointItem>();
}

internal class AccessPointItem
{
    public string Id { get; set; }

    public string Name { get; set; }
}
