namespace Gardalor.Archiving
{
    /// <summary>What kind of recording a fragment is.</summary>
    public enum FragmentTypes
    {
        Default,
        ArchiveFragment
    }
}
