/// <summary>
/// A channel's first and second index lists, as ChannelIndexAdapter reads them.
/// </summary>
internal class ChannelIndexData
{
    public int[] FirstIndexes { get; set; }

    public int[] SecondIndexes { get; set; }
}
