namespace Gardalor.GUI.ArchiveEpisodes
{
    public enum SortOrder
    {
        Ascending,
        Descending
    }
}
