using System;
using System.Threading.Tasks;

namespace Gardalor.ExternalSystemSync
{
    /// <summary>
    /// Connects to one kind of outside system with the settings its settings control wrote (JSON),
    /// for one synchronization.
    /// </summary>
    public interface IExternalFaceProviderFactory
    {
        Task<IExternalFaceProvider> CreateConnectionAsync(string settingsJsonString, Guid synchronizationId);
    }
}
