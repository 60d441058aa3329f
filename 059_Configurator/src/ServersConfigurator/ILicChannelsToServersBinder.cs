using System;
using System.Threading.Tasks;

namespace ServersConfigurator
{
    /// <summary>
    /// Binds channels to servers within the servers' licences and reports what can't be bound.
    /// </summary>
    internal interface ILicChannelsToServersBinder
    {
        /// <summary>Raised with the text of each licence error found.</summary>
        event Action<string> ErrorDetected;

        void BindChannelsToServersAutomatic();

        Task BindChannelsToReservingServersAutomaticallyAsync();

        void CheckUnbindedChannels();
    }
}
