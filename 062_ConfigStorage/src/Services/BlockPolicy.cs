using Gardalor;
using Gardalor.Config;

/// <summary>A user is refused while the config marks the user blocked.</summary>
internal class BlockPolicy : IService, IBlockPolicy
{
    public bool IsBlocked(User user)
    {
        return user != null && user.IsBlocked;
    }
}
