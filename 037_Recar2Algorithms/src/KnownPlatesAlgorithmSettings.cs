/*
 * Exposes the two known-plates parameters, minimum similarity and maximum shift, as bounded and
 * localized settings, and converts them to and from KnownPlatesAlgorithmParameters. The
 * constructor builds the Settings list from static metadata that gives each setting its name,
 * display-name key, range, step and default. The base class walks this list to reset, save and
 * load values, while GetSnapshot and Fetch copy values out of and into an immutable parameters
 * object.
 */
using System;
using Dalledor.Localization;
using Dalledor.Setup.Settings;
using JetBrains.Annotations;
using Dalledor.Verify;

namespace Recar2.Algorithms
{
	/// <summary>
	///     Represents set of known plate algorithm settings.
	/// </summary>
	public sealed class KnownPlatesAlgorithmSettings : AlgorithmSettingsBase<KnownPlatesAlgorithmParameters>
	{
		#region Localization definition
		/// <summary>
		/// Combined with each setting name to form its display-name source, so each setting's key
		/// is built from this scope and its own name.
		/// </summary>
		private static LocalizationScope LocalizationScope { get; } = new LocalizationScope("Recar2.KnownPlatesAlgorithm");
		#endregion

		#region Static constructors
		/// <summary>
		/// Runs once before the type is first used and loads localization resources from this
		/// assembly ahead of any metadata or instance.
		/// </summary>
		static KnownPlatesAlgorithmSettings()
		{
			Locales.LoadFromAssembly(typeof(KnownPlatesAlgorithmSettings).Assembly);
		}
		#endregion

		#region Static metadata
		private static class Metadata
		{
			/// <summary>
			/// The interval is 0.0 to 1.0 in steps of 0.01, with the default taken from the shared
			/// defaults (0.7).
			/// </summary>
			public static IntervalSettingMetadata<double> MinSimilarity { get; } = new IntervalSettingMetadata<double>
			{
				Name = "MinSimilarity",
				DisplayNameSource = new LocalizedString(LocalizationScope + "MinSimilarity", null),
				FormatString = "{0}",
				MinimumValue = Minimum.MinSimilarity,
				MaximumValue = Maximum.MinSimilarity,
				DefaultValue = KnownPlatesAlgorithmParameters.Defaults.MinSimilarity,
				Step = 0.01
			};

			/// <summary>
			/// An integer interval from 0 to 3 in steps of 1, with a default of 0 from the shared
			/// defaults.
			/// </summary>
			public static IntervalSettingMetadata<int> MaxShift { get; } = new IntervalSettingMetadata<int>
			{
				Name = "MaxShift",
				DisplayNameSource = new LocalizedString(LocalizationScope + "MaxShift", null),
				FormatString = "{0}",
				MinimumValue = Minimum.MaxShift,
				MaximumValue = Maximum.MaxShift,
				DefaultValue = KnownPlatesAlgorithmParameters.Defaults.MaxShift,
				Step = 1
			};
		}
		#endregion
		
		#region Private boundaries
		/// <summary>
		/// Upper limits used by the metadata; changing them changes the range the settings offer.
		/// </summary>
		private static class Maximum
		{
			public const double MinSimilarity = 1.0;
			public const int MaxShift = 3;
		}

		/// <summary>
		/// Lower limits used by the metadata; both start at zero.
		/// </summary>
		private static class Minimum
		{
			public const double MinSimilarity = 0.0;
			public const int MaxShift = 0;
		}
		#endregion
		#region Instance creation

		/// <summary>
		///     Initializes a new instance of the <see cref="KnownPlatesAlgorithmSettings"/> class.
		/// </summary>
		public KnownPlatesAlgorithmSettings()
		{
			// Each assignment stores the setting in its property and also puts the same instance
			// in the list, so the base class and the properties work on shared objects, in the
			// order similarity then shift.
			this.Settings = new IGeneralSetting[]
			{
				this.MinSimilarity = new DoubleSetting(Metadata.MinSimilarity),
				this.MaxShift = new IntegerSetting(Metadata.MaxShift)
			};
		}
		#endregion

		#region Public modifiers + Overrides of base class
		/// <inheritdoc />
		public override KnownPlatesAlgorithmParameters GetSnapshot()
		{
			// Builds a new parameters object from the current values, so later changes to the
			// settings do not affect it.
			return new KnownPlatesAlgorithmParameters(this.MinSimilarity.Value, this.MaxShift.Value);
		}

		/// <inheritdoc />
		public override void Fetch(KnownPlatesAlgorithmParameters parameters)
		{
			// A null parameters object is rejected before any value is changed, so the settings
			// are never left half updated.
			Argument.IsNotNull(parameters, nameof(parameters));

			// Writes into the existing setting objects rather than replacing them, so the Settings
			// list stays valid.
			this.MinSimilarity.Value = parameters.MinSimilarity;
			this.MaxShift.Value = parameters.MaxShift;
		}
		#endregion

		/// <summary>
		/// Gets the minimum similarity settings wrapper.
		/// </summary>
		/// <value>
		/// The minimum similarity settings wrapper.
		/// </value>
        public IIntervalSetting<double> MinSimilarity { get; }

		/// <summary>
		/// Gets the maximum shift settings wrapper.
		/// </summary>
		/// <value>
		/// The maximum shift settings wrapper.
		/// </value>
        public IIntervalSetting<Int32> MaxShift { get; }
    }
}
