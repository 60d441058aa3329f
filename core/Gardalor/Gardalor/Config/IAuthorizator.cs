using System;

namespace Gardalor.Config
{
    /// <summary>
    /// Checks the credentials a request carries against the configuration's users and rights.
    /// </summary>
    public interface IAuthorizator
    {
        /// <summary>The credentials are those of the system's own account that servers use with each other.</summary>
        bool AuthenticateSuperUser(AuthInfo authInfo);

        /// <summary>The credentials name a user whose group may configure the system.</summary>
        bool CanConfigure(AuthInfo authInfo);

        /// <summary>The user the credentials name, or null when they name none.</summary>
        User TryGetAuthenticatedUser(AuthInfo authInfo);

        bool IsGrantedArchiveForUser(User user, Guid channelId);

        bool IsGrantedRtForUser(User user, Guid channelId);
    }
}
