/*
 * Adapts ConvenientAlgorithmParameters to editable settings. The constructor registers five
 * settings in the base class's Settings list. Fetch copies a parameters object into those
 * settings, and GetSnapshot builds a new parameters object from their current values.
 * MatrixesCount and ConvenientPlateSize are plain properties outside that list and are copied
 * directly both ways. The two real plate sizes are split into one shared mode setting and two size
 * settings. A Fetch followed by GetSnapshot therefore keeps the sizes and the first plate's mode,
 * but not each plate's position or the second plate's own mode.
 */
using Dalledor;
using Dalledor.Setup.Settings;
using Dalledor.Primitives;
using Recar2.Algorithms;

namespace Recar2.Internal
{
	internal sealed class ConvenientAlgorithmSettings : AlgorithmSettingsBase<ConvenientAlgorithmParameters>
	{
		public ISetting<AreaF> Roi { get; private set; }

		/// <summary>
		/// One mode serves both plate sizes: Fetch takes it from RealPlateSize1 only, and
		/// GetSnapshot gives it to both plates.
		/// </summary>
		public IRestrictedSetting<PlateSizeMode> PlateSizeMode { get; private set; }

		public ISetting<SizeF> RealZone1 { get; private set; }

		public ISetting<SizeF> RealZone2 { get; private set; }

		public Size ConvenientPlateSize { get; set; }

		public IRestrictedSetting<bool> IsProcessAllMatrixes { get; private set; }

		public int MatrixesCount { get; set; }

		public override void Fetch(ConvenientAlgorithmParameters parameters)
		{
			IsProcessAllMatrixes.Value = parameters.IsProcessAllMatrixes;
			MatrixesCount = parameters.MatrixesCount;
			Roi.Value = parameters.Roi;
			PlateSizeMode.Value = parameters.RealPlateSize1.Mode;
			RealZone1.Value = parameters.RealPlateSize1.Position.Size;
			RealZone2.Value = parameters.RealPlateSize2.Position.Size;
			ConvenientPlateSize = parameters.ConvenientPlateSize;
		}

		public ConvenientAlgorithmSettings()
		{
			Settings = new IGeneralSetting[]
			{
				(PlateSizeMode = new EnumSetting<PlateSizeMode>(Metadata.PlateSizeMode)),
				(RealZone1 = new Setting<SizeF>(Metadata.RealZone1)),
				(RealZone2 = new Setting<SizeF>(Metadata.RealZone2)),
				(Roi = new Setting<AreaF>(Metadata.Roi)),
				(IsProcessAllMatrixes = new BooleanSetting(Metadata.IsProcessAllMatrixes))
			};
		}

		public override ConvenientAlgorithmParameters GetSnapshot()
		{
			var matrixesCount = MatrixesCount;
			var processAllMatrixes = IsProcessAllMatrixes.Value;
			var roi = Roi.Value;
			// Each plate rectangle is rebuilt at PointF.Empty, so only the stored size survives; a
			// size of 520x112 becomes the rectangle (0, 0, 520, 112).
			var realPlateSize1 = new PlateSize(PlateSizeMode.Value, new RectangleF(PointF.Empty, RealZone1.Value));
			var realPlateSize2 = new PlateSize(PlateSizeMode.Value, new RectangleF(PointF.Empty, RealZone2.Value));
			return new ConvenientAlgorithmParameters(matrixesCount, processAllMatrixes, roi, ConvenientPlateSize,
				realPlateSize1, realPlateSize2);
		}

		/// <summary>
		/// Holds the names and default values of the registered settings. They are built once in
		/// the static constructor from ConvenientAlgorithmParameters.Defaults, so the settings
		/// start from the same values as the parameters.
		/// </summary>
		private static class Metadata
		{
			public static SettingMetadata<AreaF> Roi { get; private set; }

			public static RestrictedSettingMetadata<PlateSizeMode> PlateSizeMode { get; private set; }

			public static RestrictedSettingMetadata<bool> IsProcessAllMatrixes { get; private set; }

			public static SettingMetadata<SizeF> RealZone1 { get; private set; }

			public static SettingMetadata<SizeF> RealZone2 { get; private set; }

			static Metadata()
			{
				Roi = new SettingMetadata<AreaF>
				{
					Name = "Roi",
					DefaultValue = ConvenientAlgorithmParameters.Defaults.Roi
				};

				PlateSizeMode = new RestrictedSettingMetadata<PlateSizeMode>
				{
					Name = "PlateSizeMode",
					DefaultValue = ConvenientAlgorithmParameters.Defaults.RealPlateSize1.Mode
				};

				IsProcessAllMatrixes = new RestrictedSettingMetadata<bool>
				{
					Name = "IsProcessAllMatrixes",
					DefaultValue = ConvenientAlgorithmParameters.Defaults.IsProcessAllMatrixes
				};

				RealZone1 = new SettingMetadata<SizeF>
				{
					Name = "RealZone1",
					DefaultValue = ConvenientAlgorithmParameters.Defaults.RealPlateSize1.Position.Size
				};

				RealZone2 = new SettingMetadata<SizeF>
				{
					Name = "RealZone2",
					DefaultValue = ConvenientAlgorithmParameters.Defaults.RealPlateSize2.Position.Size
				};
			}
		}
	}
}
