/// <summary>
/// A channel's first and second index lists.
/// </summary>
internal interface IChannelIndexes
{
    int[] GetFirstIndexes();

    int[] GetSecondIndexes();
}
