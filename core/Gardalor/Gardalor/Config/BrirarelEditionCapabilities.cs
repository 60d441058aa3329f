using Gardalor.Server;

namespace Gardalor.Config
{
    /// <summary>
    /// What each server edition can do.
    /// </summary>
    public static class BrirarelEditionCapabilities
    {
        /// <summary>This server is the Lite edition (its installation module fixes the Lite installation type).</summary>
        public static ServerEditions GetCurrentServerEdition()
        {
            return ServerEditions.Lite;
        }

        /// <summary>The editions update packages are made for.</summary>
        public static bool IsSupportUpdate(ServerEditions edition)
        {
            return edition == ServerEditions.Lite || edition == ServerEditions.Ultra
                   || edition == ServerEditions.Universal || edition == ServerEditions.Universal_net6;
        }
    }
}
