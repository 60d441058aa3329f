/*
 * Identifies a record by a Guid. It equals only another RecordKey with the same Guid, never
 * another IRecordKey type or null, and it hashes by that Guid to match.
 */
using System;

/// <summary>
/// Ключ записи события
/// </summary>
public class RecordKey : IEquatable<IRecordKey>, IRecordKey
{
    public readonly Guid Id;

    public RecordKey(Guid eventGuid)
    {
        Id = eventGuid;
    }

    public bool Equals(IRecordKey other)
    {
        if (other is RecordKey typedOther)
        {
            return Id.Equals(typedOther.Id);
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as IRecordKey);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
}
