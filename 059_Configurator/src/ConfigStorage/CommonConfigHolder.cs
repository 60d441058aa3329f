/*
 * Holds the live CommonConfig together with a deep-copied snapshot of it. IsConfigChanged compares
 * the two by reflection to detect unsaved edits. UpdateConfigRevId writes revision fields into
 * both, so new revision data alone never counts as a change.
 */
using Gardalor.Config;
using Gardalor.Util;
using System;

#nullable enable

namespace Configurator.ConfigStorage
{
	public class CommonConfigHolder
	{
		public CommonConfig CommonConfigInitialCopy { get; private set; }
		public CommonConfig CommonConfig { get; private set; }

		public CommonConfigHolder(CommonConfig config)
		{
			if (config == null)
				throw new ArgumentNullException(nameof(config));

			CommonConfigInitialCopy = config.GetDeepCopy();

			// The caller's own instance is kept, so edits made through that reference show up as
			// changes against the snapshot.
			CommonConfig = config;
		}

		public void UpdateCommonConfig(CommonConfig config)
		{
			CommonConfigInitialCopy = config.GetDeepCopy();

			CommonConfig = config;
		}

		public void UpdateConfigRevId(CommonConfig newConfig)
		{
			CommonConfig.RevId = newConfig.RevId;
			CommonConfig.RevNum = newConfig.RevNum;
			CommonConfig.TimeStamp = newConfig.TimeStamp;
			CommonConfig.PrevRevId = newConfig.PrevRevId;
			CommonConfig.CriticalRevId = newConfig.CriticalRevId;

			// Writing the same values into the snapshot keeps these fields out of the
			// IsConfigChanged comparison.
			CommonConfigInitialCopy.RevId = newConfig.RevId;
			CommonConfigInitialCopy.RevNum = newConfig.RevNum;
			CommonConfigInitialCopy.TimeStamp = newConfig.TimeStamp;
			CommonConfigInitialCopy.PrevRevId = newConfig.PrevRevId;
			CommonConfigInitialCopy.CriticalRevId = newConfig.CriticalRevId;
		}

		public bool IsConfigChanged()
		{
			return !EqualityHelper.AreObjectsEqualViaReflection(CommonConfig, CommonConfigInitialCopy);
		}
	}
}
