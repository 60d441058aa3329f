/*
 * Finds index structures by GUID and tracks the index GUIDs each file belongs to. IndexLocator
 * does a linear lookup over a list of index structures. IndexAssociations holds up to two index
 * GUIDs and treats Guid.Empty as a free slot.
 */
using System;
using System.Collections.Generic;
using Gardalor.NewArchive;

internal class IndexLocator
{
    public readonly FileInitializerDictionary<IndexAssociations> FileInitializers;
    public readonly List<IndexStruct> Indexes;

    public IndexLocator(FileInitializerDictionary<IndexAssociations> fileInitializers, List<IndexStruct> indexes)
    {
        FileInitializers = fileInitializers;
        Indexes = indexes;
    }

    /// <summary>
    /// Linear scan that returns the first match; a missing GUID throws instead of returning null.
    /// </summary>
    public IndexStruct FindIndexByGuid(Guid indexId)
    {
        foreach (var index in Indexes)
        {
            if (index.Info.IndexGuid.Equals(indexId))
                return index;
        }
        throw new ArchiveInternalException("Did not find the index with a given GUID");
    }
}

/// <summary>
/// A value type, so changing a copy, such as one read from a dictionary, does not change the stored
/// value.
/// </summary>
internal struct IndexAssociations : IEnumerable<Guid>
{
    private Guid m_First;

    private Guid m_Second;

    /// <summary>
    /// Counts the non-empty slots, giving 0, 1 or 2.
    /// </summary>
    public int Count
    {
        get
        {
            var first = 0;
            if (!m_First.Equals(Guid.Empty))
                first++;
            if (!m_Second.Equals(Guid.Empty))
                first++;
            return first;
        }
    }

    public Guid FirstIndexGuid
    {
        get { return m_First; }
    }

    #region IEnumerable<Guid> Members

    public IEnumerator<Guid> GetEnumerator()
    {
        if (!m_First.Equals(Guid.Empty))
            yield return m_First;
        if (!m_Second.Equals(Guid.Empty))
            yield return m_Second;
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    #endregion

    public bool ContainsIndex(IndexStruct indexStruct)
    {
        return m_First.Equals(indexStruct.Info.IndexGuid) || m_Second.Equals(indexStruct.Info.IndexGuid);
    }

    /// <summary>
    /// Removing the first GUID shifts the second one down. For example {A, B} minus A becomes {B,
    /// empty}, which keeps the filled slots at the front.
    /// </summary>
    public void RemoveAssociation(IndexStruct indexStruct)
    {
        if (m_First.Equals(indexStruct.Info.IndexGuid))
        {
            m_First = m_Second;
            m_Second = Guid.Empty;
            return;
        }
        if (m_Second.Equals(indexStruct.Info.IndexGuid))
        {
            m_Second = Guid.Empty;
        }
    }

    /// <summary>
    /// Fills the first free slot and throws when both are taken; the same GUID is not checked for,
    /// so adding it twice uses both slots.
    /// </summary>
    public void AddAssociation(IndexStruct indexStruct)
    {
        if (m_First.Equals(Guid.Empty))
        {
            m_First = indexStruct.Info.IndexGuid;
            return;
        }
        if (m_Second.Equals(Guid.Empty))
        {
            m_Second = indexStruct.Info.IndexGuid;
            return;
        }
        throw new ArchiveInternalException("Attempt to add an association to a third index file");
    }
}
