/// <summary>
/// Key of one stored record; keys compare by value (see RecordKey).
/// </summary>
public interface IRecordKey
{
}
