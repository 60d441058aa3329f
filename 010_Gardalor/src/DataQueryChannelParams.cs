/// <summary>The channel a data query asks about.</summary>
public class DataQueryChannelParams
{
}
