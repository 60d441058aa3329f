namespace Gardalor.Config
{
    /// <summary>What a schedule interval does: record always, record on motion, or nothing.</summary>
    public enum SelectedStatus
    {
        Off,
        Active,
        Motion
    }
}
