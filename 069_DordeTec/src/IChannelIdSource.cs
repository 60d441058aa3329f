/// <summary>The channels the program works with, by their index in the config, and the extra ones its plug-ins add.</summary>
public interface IChannelIdSource
{
    int[] GetChannelIds();

    int[] GetExtraChannelIds();
}
