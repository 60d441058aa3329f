/// <summary>The rule by which the server refuses a user: the user is blocked in the config.</summary>
internal interface IBlockPolicy
{
    bool IsBlocked(Gardalor.Config.User user);
}
