using System;
using System.Collections.Generic;
using System.Linq;
using Dalledor.Verify;

namespace Dalledor.Video
{
    /// <summary>The registered video source providers, by name.</summary>
    public sealed class VideoSourceManager
    {
        private readonly List<IVideoSourceProvider> _providers = new List<IVideoSourceProvider>();

        public IReadOnlyList<IVideoSourceProvider> Providers => _providers;

        /// <summary>Registers a provider; a second one of the same name is ignored.</summary>
        public void RegisterVideoSourceProvider(IVideoSourceProvider provider, object settings)
        {
            Argument.IsNotNull(provider, nameof(provider));
            if (_providers.All(p => p.Name != provider.Name))
                _providers.Add(provider);
        }

        public IVideoSource CreateVideoSource(string providerName, string address)
        {
            var provider = _providers.FirstOrDefault(p => string.Equals(p.Name, providerName, StringComparison.OrdinalIgnoreCase));
            if (provider == null)
                throw new InvalidOperationException($"No video source provider '{providerName}' is registered.");
            return provider.CreateVideoSource(address);
        }
    }
}
