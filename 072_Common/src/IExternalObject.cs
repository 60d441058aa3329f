/// <summary>
/// Named external object identified by an Id, plus its parent's Id.
/// </summary>
public interface IExternalObject
{
    string Name { get; }

    string Id { get; }

    string ParentId { get; }
}
