using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>The user the program is signed in as.</summary>
    public interface IUserAuthenticationService
    {
        /// <summary>Null until a user signed in.</summary>
        User CurrentUser { get; }
    }
}
