namespace Gardalor.Config
{
    /// <summary>What the signed-in user may do with the configuration.</summary>
    public static class CommonConfigurationHelper
    {
        /// <summary>True when the signed-in user's group may not configure the system.</summary>
        public static bool IsReadOnlyAccess()
        {
            var user = UserSession.CurrentUser;
            return user != null && user.Group != null && !user.Group.CanConfigure;
        }
    }
}
