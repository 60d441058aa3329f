namespace Gardalor.Archiving
{
    /// <summary>
    /// The type a saved event field has in the events archive. The lower-case names are the same
    /// types under the names scenario editing uses.
    /// </summary>
    public enum ArchiveDbDataType
    {
        Bool,
        Int,
        Long,
        Double,
        DateTime,
        String,
        Guid,
        Binary,
        Xml,
        /// <summary>Text kept as a char array.</summary>
        wch,
        bool_ = Bool,
        int_ = Int,
        integer = Long,
        dbl = Double,
        datetime = DateTime,
        txt = String,
        /// <summary>The id of a target (a zone of a video analyst).</summary>
        tar = Guid,
        xml = Xml
    }
}
