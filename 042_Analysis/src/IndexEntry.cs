using System;
using System.Collections.Generic;


/// <summary>
/// Структура используемая для получения из класса AbstractIndex данных,
/// которые он содержит
/// </summary>
internal struct IndexEntry
{
    /// <summary>
    /// A null list in a default struct; the owner fills it before the entry is read.
    /// </summary>
    public List<int> QuickIndexes;

    public Guid ObjectGuid;
    public DateTime TimeStamp;
    public Guid ChannelId;
}
