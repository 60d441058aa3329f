/*
 * Builds and owns a setting repository for a kernel. Construction registers the kernel-wide
 * algorithm settings, then the per-channel algorithm settings, then creates one cached settings
 * object per video channel. Settings are grouped under namespaces built from the channel id and
 * the algorithm's runtime type name. The per-channel paths unregister a namespace before
 * registering it, so re-registration replaces entries and does not add to them. Apply and
 * SetDefaults reach only channels already in the cache.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dalledor;
using Dalledor.Algorithms;
using Dalledor.Diagnostics.Logs;
using Dalledor.Setup.Settings;

namespace Recar2
{
    using SettingEnumerable = IEnumerable<IGeneralSetting>;
    public sealed class Settings
    {
        #region Поля

        private static readonly ILog Log = LogManager.GetCurrentClassLog();

        private readonly Core.Kernel _kernel;
        /// <summary>
        /// Cache of channel settings keyed by channel id, filled lazily by Channel and rebuilt by
        /// RegisterSettings.
        /// </summary>
        private readonly Dictionary<int, VideoChannelSettings> _channelSettings = new Dictionary<int, VideoChannelSettings>();

        #endregion

        #region Свойства

        public Core.ModelCollection Models
        {
            get { return _kernel.ModelsSettings.Models; }
        }

        /// <summary>
        /// Replaced by a new instance on every RegisterSettings call, and channel settings objects
        /// receive the instance current when they are created.
        /// </summary>
        internal SettingRepository Repository { get; private set; }

        #endregion

        #region Конструкторы

        internal Settings(Core.Kernel kernel)
        {
            Dalledor.Verify.Argument.IsNotNull(kernel, "kernel");
            _kernel = kernel;
            // Registration runs inside the constructor, so Repository is set before any public
            // member can be used.
            RegisterSettings();
        }

        #endregion

        #region Методы

        [Obsolete]
        public object this[string nspace, string name]
        {
            // Reads or writes the value of the repository entry for the given namespace and name
            // as an untyped object.
            get { return Repository[nspace, name].GetValue(); }
            set { Repository[nspace, name].SetValue(value); }
        }
        public VideoChannelSettings Channel(int channelNum)
        {
            // Throws when the kernel reports no such channel; the Single call below then needs
            // exactly one video channel with that id.
            Dalledor.Verify.Argument.IsTrue(_kernel.ChannelExists(channelNum), "VideoChannel not found.");
            VideoChannelSettings videoChannelSettings;
            // Repeat calls return the cached instance, so a channel gets the same object until
            // RegisterSettings clears the cache.
            if (!_channelSettings.TryGetValue(channelNum, out videoChannelSettings))
            {
                var channel = _kernel.VideoChannels.Single(c => c.Id == channelNum);
                videoChannelSettings = new VideoChannelSettings(channel, Repository);
                _channelSettings.Add(channelNum, videoChannelSettings);
            }
            return videoChannelSettings;
        }
        /// <summary> Применяет все настройки к активным компонентам. </summary>
        public void Apply()
        {
            // Only cached channels are applied; RegisterSettings caches every video channel, so
            // after construction that covers all of them.
            foreach (var vcs in _channelSettings.Values)
            {
                vcs.Apply();
            }
        }
        /// <summary> Устанваливает настройки по умолчанию. </summary>
        public void SetDefaults()
        {
            foreach (var vcs in _channelSettings.Values)
            {
                vcs.SetDefaults();
            }
        }
        #endregion

        #region Приватные методы

        internal void RegisterSettings()
        {
            Repository = new SettingRepository();

            // Kernel-wide algorithm settings exist only when the kernel has a decision helper, and
            // they go under Kernel.Algorithms plus the helper's type name.
            if (_kernel.DecisionHelper != null)
            {
                RegisterAlgSettings(_kernel.DecisionHelper);
            }
            RegisterVideoChannels();
            // Cleared so that entries created against the previous repository are dropped; each
            // Channel call below re-creates and caches one entry per video channel.
            _channelSettings.Clear();
            foreach (var channel in _kernel.VideoChannels)
            {
                Channel(channel.Id);
            }
        }

        private void RegisterVideoChannels()
        {
            foreach (var channel in _kernel.VideoChannels)
            {
                RegisterChannelProcessUnitSettings(channel);
            }
        }
        private void RegisterChannelProcessUnitSettings(Core.VideoChannel channel)
        {
            // Invariant culture keeps the namespace text independent of locale; for example,
            // channel 3 gives Kernel.VideoChannel3.
            var channelName = string.Format(CultureInfo.InvariantCulture, "Kernel.VideoChannel{0}", channel.Id);
            try
            {
                // Any exception from clearing an earlier registration is logged as a warning, and
                // registration continues.
                Repository.UnregisterParameters(channelName);
            }
            catch (Exception ex)
            {
                Log.Warn(string.Format("SettingRepository.UnregisterParameters('{0}')", channelName), ex);
            }

            foreach (var algProvider in channel.VideoProcessAlgorithms)
            {
                // Providers that are null, or whose processor does not implement IAlgorithm, are
                // skipped.
                if (algProvider?.Processor is IAlgorithm alg)
                {
                    RegisterAlgSettings(alg, channel.Id);
                }
            }
        }

        private void RegisterAlgSettings(object alg, int channelNum)
        {
            // Algorithms that expose no settings are skipped entirely, so no namespace is
            // unregistered or created for them.
            if (!SettingUtility.GetSettings(alg).Any()) return;

            // For example, an algorithm of type Foo on channel 2 goes under
            // Kernel.VideoChannel2.ProcessUnit.Algorithms.Foo, so algorithms with the same type
            // name on one channel share a namespace.
            var name = $"Kernel.VideoChannel{channelNum}.ProcessUnit.Algorithms.{alg.GetType().Name}";
            try
            {
                Repository.UnregisterParameters(name);
            }
            catch (Exception ex) when (!ex.IsCritical())
            {
                // Critical exceptions propagate; any other failure is logged and registration
                // proceeds.
                Log.Warn(@"UnregisterParameters fail.", ex);
            }

            foreach (var setting in SettingUtility.GetSettings(alg))
            {
                Repository.RegisterParameter(name, setting);
            }
        }

        private void RegisterAlgSettings(object alg)
        {
            // Unlike the per-channel overload, this one neither unregisters first nor skips
            // algorithms without settings; an empty sequence simply registers nothing.
            var name = string.Format(CultureInfo.InvariantCulture,
                "Kernel.Algorithms.{0}", alg.GetType().Name);
            foreach (var setting in SettingUtility.GetSettings(alg))
            {
                Repository.RegisterParameter(name, setting);
            }
        }


        private void UnregisterVideoChannelProcessUnitSettings(Core.VideoChannel channel)
        {
            // Channels without a process unit are left untouched.
            if (channel.ProcessUnit == null) return;

            var name = string.Format(CultureInfo.InvariantCulture, "Kernel.VideoChannel{0}.ProcessUnit", channel.Id);
            Repository.UnregisterParameters(name);

            foreach (var algProvider in channel.VideoProcessAlgorithms)
            {
                // Each algorithm is unregistered inside its own try, so one failure is logged and
                // the remaining algorithms are still processed.
                try
                {
                    if (algProvider?.Processor != null)
                    {
                        var type = algProvider.Processor.GetType();
                        var algName = string.Format(CultureInfo.InvariantCulture,
                            "Kernel.VideoChannel{0}.ProcessUnit.Algorithms.{1}", channel.Id, type.Name);

                        Repository.UnregisterParameters(algName);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error("VideoChannel.UnregisterProcessUnitSettings() failed.", ex);
                }
            }
        }
        private void UnregisterSettings()
        {
            // ToArray snapshots the namespaces first, so the repository is not enumerated while
            // entries are removed; each failure is logged and the loop moves on.
            foreach (var nspace in Repository.GetNamespaces().ToArray())
            {
                try
                {
                    Repository.UnregisterParameters(nspace);
                }
                catch (Exception ex)
                {
                    Log.Warn(string.Format("SettingRepository.UnregisterParameters('{0}') failed.", nspace), ex);
                }
            }
        }

        #endregion
    }
}
