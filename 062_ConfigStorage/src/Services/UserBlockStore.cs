/// <summary>Where the server would keep users it blocks on its own; it blocks none, the config's flag decides (BlockPolicy).</summary>
internal class UserBlockStore
{
}
