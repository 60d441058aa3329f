using System.Collections.Generic;
using System.Diagnostics;
using JetBrains.Annotations;
using Dalledor.Setup.Settings;
using Dalledor.Storage;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
    /// <summary>
    ///     Provides mechanisms to store and load algorithm settings.
    /// </summary>
    public abstract class AlgorithmSettingsBase<T> : IAlgorithmSettings<T>
        where T : class
    {
        /// <summary>
        ///     Applies algorithm settings.
        /// </summary>
        /// <param name="parameters">
        ///     Parameters to apply.
        /// </param>
        public abstract void Fetch([NotNull] T parameters);

        /// <summary>
        ///     Stores settings as an object.
        /// </summary>
        /// <returns>
        ///     Object containing current algorithm settings.
        /// </returns>
        [JetBrains.Annotations.NotNull]
        public abstract T GetSnapshot();

        protected VideoChannelMode VideoChannelMode
        {
            get;
        }

        /// <inheritdoc />
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IReadOnlyList<IGeneralSetting> Settings { get; protected set; }

        /// <summary>
        ///     Restores algorithm settings to default values.
        /// </summary>
        public virtual void SetDefaults()
        {
            // Settings must be assigned by the derived constructor before this runs. A null list
            // throws when enumerated.
            foreach (IGeneralSetting setting in Settings)
            {
                setting.SetDefault();
            }
        }

        /// <summary>
        ///     Saves algorithm settings to specified <see cref="IObjectStorageWriter"/>.
        /// </summary>
        /// <param name="writer">
        ///     The parameters storage writer.
        /// </param>
        public virtual void Save([NotNull] IObjectStorageWriter writer)
        {
			Argument.IsNotNull(writer, nameof(writer));

            // Each setting writes its own entry. Order follows the Settings list, so reordering
            // that list changes write order.
            foreach (IGeneralSetting setting in Settings)
            {
                setting.SaveToConfig(writer);
            }
        }

        /// <summary>
        ///     Sets the algorithm settings from parameters written in a specified <see cref="IObjectStorageReader"/>.
        /// </summary>
        /// <param name="reader">
        ///     The parameters storage reader.
        /// </param>
        public virtual void Load([NotNull] IObjectStorageReader reader)
		{
			Argument.IsNotNull(reader, nameof(reader));

			foreach (IGeneralSetting setting in Settings)
            {
                // Each setting reads its own entry independently. Any fallback for a missing entry
                // is left to the setting itself.
                setting.LoadFromConfig(reader);
            }
        }


        /// <summary>
        ///     Copy this instance to another.
        /// </summary>
        /// <param name="target">
        ///     New copy destination.  
        /// </param>
		public void CopyTo(AlgorithmSettingsBase<T> target)
        {
			Argument.IsNotNull(target, nameof(target));

			// Copying an instance onto itself is skipped. Only the values carried by the snapshot
			// reach the target.
			if (target != this)
			{
				// Taking the snapshot first and then fetching it into the target keeps the two
				// instances from sharing state objects.
				var snapshot = GetSnapshot();
				target.Fetch(snapshot);
			}
		}
    }
}
