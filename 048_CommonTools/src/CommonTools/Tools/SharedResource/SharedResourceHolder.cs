using System;
using System.Threading;
using System.Threading.Tasks;

namespace CommonTools.Tools.SharedResource {
    /// <summary>
    /// One resource shared by all consumers of a plug-in (its event processors on every channel):
    /// created by the factory for the settings of the first request and handed to every later request
    /// with equal settings; a request with other settings replaces it. Each request counts as a
    /// consumer, even one that is cancelled or fails, and <see cref="RemoveConsumer"/> takes it back;
    /// when the last consumer leaves, the resource is disposed.
    /// </summary>
    public class SharedResourceHolder<TResourceType, TSettingsType, TFactoryType>
        where TResourceType : class, IDisposable
        where TFactoryType : IResourceFactory<TResourceType, TSettingsType>, new() {
        private readonly SemaphoreSlim _lock = new SemaphoreSlim(1, 1);
        private TResourceType _resource;
        private TSettingsType _settings;
        private int _consumersCount;

        protected SharedResourceHolder() {
        }

        public static SharedResourceHolder<TResourceType, TSettingsType, TFactoryType> Instance { get; } =
            new SharedResourceHolder<TResourceType, TSettingsType, TFactoryType>();

        public int ConsumersCount => _consumersCount;

        public async Task<TResourceType> GetResourceAsync(TSettingsType settings, CancellationToken cancellationToken) {
            Interlocked.Increment(ref _consumersCount);
            await _lock.WaitAsync(cancellationToken);
            try {
                if (_resource != null && !AreEqual(settings, _settings)) {
                    _resource.Dispose();
                    _resource = null;
                }

                if (_resource == null) {
                    _resource = await new TFactoryType().CreateResourceAsync(settings, cancellationToken);
                    _settings = settings;
                }

                return _resource;
            }
            finally {
                _lock.Release();
            }
        }

        public void RemoveConsumer() {
            _lock.Wait();
            try {
                if (Interlocked.Decrement(ref _consumersCount) > 0) {
                    return;
                }

                _resource?.Dispose();
                _resource = null;
            }
            finally {
                _lock.Release();
            }
        }

        /// <summary>
        /// The settings classes compare their values in an Equals overload of their own type, which
        /// dynamic dispatch finds; others compare with object.Equals.
        /// </summary>
        private static bool AreEqual(TSettingsType settings, TSettingsType otherSettings) {
            return settings != null && (bool)((dynamic)settings).Equals((dynamic)otherSettings);
        }
    }
}
