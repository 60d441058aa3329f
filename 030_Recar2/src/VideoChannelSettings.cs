using System;
using Internals;
using Dalledor.Primitives;
using Dalledor.Setup.Settings;
using Recar2.Algorithms;
using Algorithms = Recar2.Algorithms;
using Recar2.Algorithms.UI;
using Recar2.Core;
using Recar2.Internal;

namespace Recar2
{
	public sealed class VideoChannelSettings
	{
		private readonly VideoChannel _channel;
		public ISetting<PointF[][]> Roi;
		private readonly IIntervalSetting<Single> MinPlateWidth;
		private readonly IIntervalSetting<Single> MaxPlateWidth;
		private readonly IIntervalSetting<Single> MaxPlateHeight;
		private readonly IIntervalSetting<Single> MinPlateHeight;
		private readonly SettingRepository _repository;
		private readonly ProcessUnitSettings _processUnitSettings;
		private readonly ConvenientAlgorithmSettings _convenientAlgSettings;
		private readonly CompositeAlgorithmSettings _compositeSettings;
		private readonly MotionDetectionAlgSettings _motionSettings;
		private readonly PlateLocalizationAlgSettings _plateLocalizationSettings;
		private readonly RecogStencilAlgSettings _recogStencilSettings;
		private readonly DecisionAlgSettings _decisionAlgSettings;

		public IRestrictedSetting<MotionDetectMethod> MotionDetectMethod
		{
			get { return _processUnitSettings.MotionDetectMethod; }
		}

		/// <summary>
		/// Coefficient of motion changes to be considered as minimal. Change of Count to its mean value can be used.
		/// </summary>
		public IIntervalSetting<Double> CoefMinThreshold
		{
			get { return _motionSettings.CoefMinThreshold; }
		}

		/// <summary>
		/// Coefficient of motion changes to be considered as maximal. Change of Count to its mean value can be used.
		/// </summary>
		public IIntervalSetting<Double> CoefMaxThreshold
		{
			get { return _motionSettings.CoefMaxThreshold; }
		}

		/// <summary>
		/// Gets setting for mode for setting sizes of every search zone.
		/// </summary>
		public IRestrictedSetting<ZoneSizeMode> RealZoneSizeMode { get; private set; }

		/// <summary>
		/// Gets minimal allowed plate size.
		/// </summary>
		public ISetting<SizeF> MinPlateSize { get { return _convenientAlgSettings.RealZone1; } }

		/// <summary>
		/// Gets maximal allowed plate size.
		/// </summary>
		public ISetting<SizeF> MaxPlateSize { get { return _convenientAlgSettings.RealZone2; } }

		/// <summary>
		/// Indicates whether plates of all sizes in all zones or only of the same size in the zone should be considered.
		/// </summary>
		public IRestrictedSetting<Boolean> IsProcessAllMatrixes
		{
			get { return _convenientAlgSettings.IsProcessAllMatrixes; }
		}

		/// <summary>
		/// Indicates whether color image of the best frame should be saved.
		/// </summary>
		public IRestrictedSetting<Boolean> IsColorImageEnabled { get; private set; }

		/// <summary>
		/// Gets queue size of unprocessed frame buffer.
		/// </summary>
		public IIntervalSetting<Int32> FrameQueueSize { get { return _processUnitSettings.FrameQueueSize; } }

		/// <summary>
		/// Gets settings for mode for blocking recognition of new plate while processing other plate of the same car by its previous decision.
		/// </summary>
		public IRestrictedSetting<BlockByPrevDecisionMode> BlockByPrevDecisionMode { get { return _processUnitSettings.BlockByPrevDecisionMode; } }

		/// <summary>
		/// Gets whether plates moving up are allowed for recognition.
		/// </summary>
		public IRestrictedSetting<Boolean> BlockDirectionUp { get { return _processUnitSettings.BlockUp; } }

		/// <summary>
		/// Gets whether plates moving down are allowed for recognition.
		/// </summary>
		public IRestrictedSetting<Boolean> BlockDirectionDown { get { return _processUnitSettings.BlockDown; } }

		/// <summary>
		/// Gets whether plates with undefined movement direction are allowed for recognition.
		/// </summary>
		public IRestrictedSetting<Boolean> BlockDirectionUndefined { get { return _processUnitSettings.BlockUndefined; } }

		/// <summary>
		/// Gets setting for mode of processing strategy.
		/// </summary>
		public IRestrictedSetting<ProcessingStrategy> ProcessStrategy { get; private set; }

		/// <summary>
		/// Gets setting for search strategy mode of zone processing.
		/// </summary>
		public IRestrictedSetting<ZoneSearchMethod> ZoneSearchMethod { get; private set; }

		/// <summary>
		/// Gets bright step in brightness scanning for Localization phase.
		/// </summary>
		public IIntervalSetting<Int32> LocalizationBrightStep { get { return _recogStencilSettings.LocalizationBrightStep; } }

		/// <summary>
		/// Gets bright step in brightness scanning for Recognition phase.
		/// </summary>
		public IIntervalSetting<Int32> RecognitionBrightStep { get { return _recogStencilSettings.RecognitionBrightStep; } }

		/// <summary>
		/// Indicates whether final decision should be "unrecognized" if next 3 conditions are so: 1) it was motion of cars, 2) it was not processing plates for a long time and 3) final decision was not made. 
		/// </summary>
		public IRestrictedSetting<Boolean> MakeUnrecogDecisionByMotion
		{
			get { return _decisionAlgSettings.MakeUnrecogDecisionByMotion; }
		}

		/// <summary>
		/// Max unrecognized chars parameter for button "Unrecognized" on plate preview window.
		/// </summary>
		public IIntervalSetting<Int32> MaxAllowedUnrecognizedChars
		{
			get { return _decisionAlgSettings.MaxAllowedUnrecognizedChars; }
		}

		public IIntervalSetting<TimeSpan> DecisionKeepTimeout
		{
			get { return _processUnitSettings.DecisionKeepTimeout; }
		}

		/// <summary>
		/// Gets timeout from the first frame to delay of final decision.
		/// </summary>
		public IIntervalSetting<TimeSpan> DecisionTimeout
		{
			get { return _decisionAlgSettings.DecisionTimeout; }
		}

		/// <summary>
		/// Gets min distance among frames, within which large count of recognized chars can generate final decision.
		/// </summary>
		public IIntervalSetting<Int32> MinDecisionFrames
		{
			get { return _decisionAlgSettings.MinDecisionFrames; }
		}

		/// <summary>
		/// Gets min distance among frames of decisions "unrecognized".
		/// </summary>
		public IIntervalSetting<Int32> MinUnrecogDecisionFrames
		{
			get { return _decisionAlgSettings.MinUnrecogDecisionFrames; }
		}

		/// <summary>
		/// Gets min distance based of frame numbers when the first motion has been detected.
		/// </summary>
		public IIntervalSetting<Int32> FrameNumberFromDetectMotion
		{
			get { return _decisionAlgSettings.FrameNumberFromDetectMotion; }
		}

		/// <summary>
		/// Gets parameter for checking difference between probabilities of the 1st and the 2nd decisions.
		/// </summary>
		public IIntervalSetting<Double> MaxProbDifference
		{
			get { return _decisionAlgSettings.MaxProbDifference; }
		}

		/// <summary>
		/// Gets threshold of probability, below which decision doesn't have sense. Best decision with probability above this threshold will be final, if eny. 
		/// </summary>
		public IIntervalSetting<Double> MinDecisionThreshold
		{
			get { return _decisionAlgSettings.MinDecisionThreshold; }
		}

		public IIntervalSetting<TimeSpan> MotionTimeout
		{
			get { return _decisionAlgSettings.MotionTimeout; }
		}

		internal VideoChannelSettings(VideoChannel channel, SettingRepository repository)
		{
			_channel = channel;
			_repository = repository;

			// Custom channels get no settings at all. Every settings field stays null, and Reload,
			// Apply and SetDefaults return early for them, so any new member must check the same
			// condition.
			if (_channel.Intended != ChannelIntend.Custom)
			{
				_processUnitSettings = new ProcessUnitSettings(_channel.Mode);
				_compositeSettings = new CompositeAlgorithmSettings();
				_convenientAlgSettings = new ConvenientAlgorithmSettings();
				_motionSettings = new MotionDetectionAlgSettings();
				_plateLocalizationSettings = new PlateLocalizationAlgSettings();
				_recogStencilSettings = new RecogStencilAlgSettings();
				// Decision defaults depend on the channel mode, unlike most other groups, which
				// use fixed defaults.
				_decisionAlgSettings = new DecisionAlgSettings(DecisionAlgParameters.GetDefaults(_channel.Mode));

				// Exposes the single zone polygon as a jagged array. The getter always wraps
				// exactly one polygon, and the setter keeps only the first one, falling back to
				// the default points when an empty array is given.
				Roi = new Setting<PointF[][]>(new GetAndSetSettingValueStorage<PointF[][]>(
					() => new[] { _convenientAlgSettings.Roi.Value.Points },
					point =>
					{
						_convenientAlgSettings.Roi.Value =
							new AreaF(point.Length != 0 ? point[0] : ConvenientAlgorithmParameters.Defaults.Roi.Points);
					}),
					"Roi", "Roi", null, true, new[] { _convenientAlgSettings.Roi.Default.Points });

				// The public enum and the internal enum differ, so every read and write goes
				// through FromInternal/ToInternal.
				RealZoneSizeMode = new EnumSetting<ZoneSizeMode>(
					new GetAndSetSettingValueStorage<ZoneSizeMode>(
					() => _convenientAlgSettings.PlateSizeMode.Value.FromInternal(),
					v => _convenientAlgSettings.PlateSizeMode.Value = v.ToInternal()),
					"RealZoneSizeMode", "RealZoneSizeMode", null, true, ZoneSizeMode.Relative);

				// This value lives on the channel itself rather than in any algorithm parameters,
				// so Reload, Apply and SetDefaults never touch it.
				IsColorImageEnabled = new BooleanSetting(
					new GetAndSetSettingValueStorage<Boolean>(
					() => _channel.IsColorImageEnabled,
					value => _channel.IsColorImageEnabled = value),
					"IsColorImageEnabled", "IsColorImageEnabled", null, false, null, false);

				ZoneSearchMethod = new EnumSetting<ZoneSearchMethod>(
					new GetAndSetSettingValueStorage<ZoneSearchMethod>(
					() => _recogStencilSettings.ZoneSearchMethod.Value.FromInternal(),
					val => _recogStencilSettings.ZoneSearchMethod.Value = val.ToInternal()),
					"ProcessStrategy", "ProcessStrategy", null, true, RecogStencilAlgParameters.Defaults.ZoneSearchMethod.FromInternal());

				ProcessStrategy = new EnumSetting<ProcessingStrategy>(
					new GetAndSetSettingValueStorage<ProcessingStrategy>(
					() => _compositeSettings.LocalizationStrategy.Value.FromInternal(),
					val => _compositeSettings.LocalizationStrategy.Value = val.ToInternal()),
					"ProcessStrategy", "ProcessStrategy", null, true, CompositeAlgorithmParameters.Defaults.ProcessingStrategy.Localization.FromInternal());

				// All keys of this channel sit under this node, and the sub-groups append
				// ".Motion", ".Localization", ".Recognition" or ".Decision".
				String strChannelNode = String.Format("Kernel.VideoChannel{0}", _channel.Id);

				// Registers one X and one Y setting per point of the default polygon, so the
				// number of editable points is fixed by the default, not by the current value.
				for (Int32 i = 0; i < Roi.Default[0].Length; i++)
				{
					// Each lambda must capture its own copy of the index. Capturing i directly
					// would share one loop variable, and every setting would point past the last
					// element.
					Int32 localI = i;

					// Coordinates are relative to the frame: range 0 to 1 in steps of 0.01. The
					// setter rebuilds the point and keeps the other coordinate.
					var settZoneX = new FloatSetting(
						new GetAndSetSettingValueStorage<Single>(
						() => Roi.Value[0][localI].X,
						val => Roi.Value[0][localI] = new PointF(val, Roi.Value[0][localI].Y)),
						String.Format("ZoneX{0}", localI), String.Format("ZoneX{0}", localI), null, true, String.Empty, 0f, 1f, 0.01f, Roi.Default[0][localI].X, true);
					_repository.RegisterParameter(strChannelNode, settZoneX);

					var settZoneY = new FloatSetting(
						new GetAndSetSettingValueStorage<Single>(
						() => Roi.Value[0][localI].Y,
						val => Roi.Value[0][localI] = new PointF(Roi.Value[0][localI].X, val)),
						String.Format("ZoneY{0}", localI), String.Format("ZoneY{0}", localI), null, true, String.Empty, 0f, 1f, 0.01f, Roi.Default[0][localI].Y, true);
					_repository.RegisterParameter(strChannelNode, settZoneY);
				}

				// Plate sizes are split into separate width and height settings in the same
				// relative 0..1 range. Each setter rebuilds the SizeF and keeps the other
				// dimension unchanged.
				MinPlateWidth = new FloatSetting(new GetAndSetSettingValueStorage<Single>(
					() => MinPlateSize.Value.Width,
					val => MinPlateSize.Value = new SizeF(val, MinPlateSize.Value.Height)),
					"MinPlateWidth", "MinPlateWidth", null, true, String.Empty, 0f, 1f, 0.01f, ConvenientAlgorithmParameters.Defaults.RealPlateSize1.Position.Width, true);

				MinPlateHeight = new FloatSetting(new GetAndSetSettingValueStorage<Single>(
					() => MinPlateSize.Value.Height,
					val => MinPlateSize.Value = new SizeF(MinPlateSize.Value.Width, val)),
					"MinPlateHeight", "MinPlateHeight", null, true, String.Empty, 0f, 1f, 0.01f, ConvenientAlgorithmParameters.Defaults.RealPlateSize1.Position.Height, true);

				MaxPlateWidth = new FloatSetting(new GetAndSetSettingValueStorage<Single>(
					() => MaxPlateSize.Value.Width,
					val => MaxPlateSize.Value = new SizeF(val, MaxPlateSize.Value.Height)),
					"MaxPlateWidth", "MaxPlateWidth", null, true, String.Empty, 0f, 1f, 0.01f, ConvenientAlgorithmParameters.Defaults.RealPlateSize2.Position.Width, true);

				MaxPlateHeight = new FloatSetting(new GetAndSetSettingValueStorage<Single>(
					() => MaxPlateSize.Value.Height,
					val => MaxPlateSize.Value = new SizeF(MaxPlateSize.Value.Width, val)),
					"MaxPlateHeight", "MaxPlateHeight", null, true, String.Empty, 0f, 1f, 0.01f, ConvenientAlgorithmParameters.Defaults.RealPlateSize2.Position.Height, true);

				_repository.RegisterParameter(strChannelNode, MinPlateWidth);
				_repository.RegisterParameter(strChannelNode, MinPlateHeight);
				_repository.RegisterParameter(strChannelNode, MaxPlateWidth);
				_repository.RegisterParameter(strChannelNode, MaxPlateHeight);

				// Exposes the TimeSpan as whole milliseconds, for example 1.5 s becomes 1500. The
				// cast truncates fractions of a millisecond, and limits, step and default are
				// converted the same way so the range stays consistent.
				var decisionKeepTimeoutMs = new IntegerSetting(
					new GetAndSetSettingValueStorage<Int32>(
					() => (Int32)DecisionKeepTimeout.Value.TotalMilliseconds,
					val => DecisionKeepTimeout.Value = TimeSpan.FromMilliseconds(val)),
					"DecisionKeepTimeout", "DecisionKeepTimeout", null, true, String.Empty,
					(Int32)DecisionKeepTimeout.Minimum.TotalMilliseconds,
					(Int32)DecisionKeepTimeout.Maximum.TotalMilliseconds,
					(Int32)DecisionKeepTimeout.Step.TotalMilliseconds,
					(Int32)DecisionKeepTimeout.Default.TotalMilliseconds, true);

				var decisionTimeoutMs = new IntegerSetting(
					new GetAndSetSettingValueStorage<Int32>(
					() => (Int32)DecisionTimeout.Value.TotalMilliseconds,
					val =>
					DecisionTimeout.Value = TimeSpan.FromMilliseconds(val)),
					"DecisionTimeout", "DecisionTimeout", null, true, String.Empty,
					(Int32)DecisionTimeout.Minimum.TotalMilliseconds,
					(Int32)DecisionTimeout.Maximum.TotalMilliseconds,
					(Int32)DecisionTimeout.Step.TotalMilliseconds,
					(Int32)DecisionTimeout.Default.TotalMilliseconds, true);

				var motionTimeoutMs = new IntegerSetting(
					new GetAndSetSettingValueStorage<Int32>(
					() => (Int32)MotionTimeout.Value.TotalMilliseconds,
					val =>
					MotionTimeout.Value = TimeSpan.FromMilliseconds(val)),
					"MotionTimeout", "MotionTimeout", null, true, String.Empty,
					(Int32)MotionTimeout.Minimum.TotalMilliseconds,
					(Int32)MotionTimeout.Maximum.TotalMilliseconds,
					(Int32)MotionTimeout.Step.TotalMilliseconds,
					(Int32)MotionTimeout.Default.TotalMilliseconds, true);

				// Registers every setting of each group under its node. This also registers the
				// TimeSpan, SizeF and polygon settings that are replaced below.
				RegisterSettings(String.Format("{0}", strChannelNode), _processUnitSettings);
				RegisterSettings(String.Format("{0}", strChannelNode), _compositeSettings);
				RegisterSettings(String.Format("{0}", strChannelNode), _convenientAlgSettings);
				_repository.RegisterParameter(strChannelNode, IsColorImageEnabled);
				RegisterSettings(String.Format("{0}.Motion", strChannelNode), _motionSettings);
				RegisterSettings(String.Format("{0}.Localization", strChannelNode), _plateLocalizationSettings);
				RegisterSettings(String.Format("{0}.Recognition", strChannelNode), _recogStencilSettings);
				RegisterSettings(String.Format("{0}.Decision", strChannelNode), _decisionAlgSettings);

				// Unregistering must come after the group registration above, or the originals
				// would be registered again. Each node here must match the node the group was
				// registered under.
				_repository.UnregisterParameter(strChannelNode, Roi);
				_repository.UnregisterParameter(strChannelNode, MinPlateSize);
				_repository.UnregisterParameter(strChannelNode, MaxPlateSize);
				_repository.UnregisterParameter(strChannelNode, DecisionKeepTimeout);
				// These two belong to the decision group, so they are removed from the ".Decision"
				// node rather than the channel node.
				_repository.UnregisterParameter(String.Format("{0}.Decision", strChannelNode), DecisionTimeout);
				_repository.UnregisterParameter(String.Format("{0}.Decision", strChannelNode), MotionTimeout);

				// The millisecond replacements take the places of the removed TimeSpan settings,
				// under the same nodes.
				_repository.RegisterParameter(strChannelNode, decisionKeepTimeoutMs);
				_repository.RegisterParameter(String.Format("{0}.Decision", strChannelNode), decisionTimeoutMs);
				_repository.RegisterParameter(String.Format("{0}.Decision", strChannelNode), motionTimeoutMs);

				// Loads the current process unit configuration so the settings start from live
				// values rather than from defaults.
				Reload();
			}
		}

		/// <summary>
		/// Overwrites every pending edit in all groups with the values currently held by the
		/// process unit configuration.
		/// </summary>
		public void Reload()
		{
			if (_channel.Intended == ChannelIntend.Custom)
			{
				return;
			}

			ProcessUnitConfiguration configuration = _channel.ProcessUnit.Configuration;

			_processUnitSettings.Fetch(configuration.Parameters);
			_compositeSettings.Fetch(configuration.CompositeConfiguration.CompositeAlgorithmConfiguration.Parameters);
			_convenientAlgSettings.Fetch(configuration.CompositeConfiguration.ConvenientAlgorithmConfiguration.Parameters);
			_motionSettings.Fetch(configuration.CompositeConfiguration.MotionDetectionPhaseConfiguration.Parameters);
			_plateLocalizationSettings.Fetch(configuration.CompositeConfiguration.PlateLocalizationPhaseConfiguration.Parameters);
			_recogStencilSettings.Fetch(configuration.CompositeConfiguration.PlateRecognitionPhaseConfiguration.Parameters);
			_decisionAlgSettings.Fetch(configuration.CompositeConfiguration.DecisionPhaseConfiguration.Parameters);
		}

		/// <summary>
		/// Replaces each parameter object of the configuration with a new snapshot. Nothing reaches
		/// the process unit until this is called.
		/// </summary>
		public void Apply()
		{
			if (_channel.Intended == ChannelIntend.Custom)
			{
				return;
			}

			ProcessUnitConfiguration configuration = _channel.ProcessUnit.Configuration;

			configuration.Parameters = _processUnitSettings.GetSnapshot();
			configuration.CompositeConfiguration.CompositeAlgorithmConfiguration.Parameters = _compositeSettings.GetSnapshot();
			configuration.CompositeConfiguration.ConvenientAlgorithmConfiguration.Parameters = _convenientAlgSettings.GetSnapshot();
			configuration.CompositeConfiguration.MotionDetectionPhaseConfiguration.Parameters = _motionSettings.GetSnapshot();
			configuration.CompositeConfiguration.PlateLocalizationPhaseConfiguration.Parameters = _plateLocalizationSettings.GetSnapshot();
			configuration.CompositeConfiguration.PlateRecognitionPhaseConfiguration.Parameters = _recogStencilSettings.GetSnapshot();
			configuration.CompositeConfiguration.DecisionPhaseConfiguration.Parameters = _decisionAlgSettings.GetSnapshot();
		}

		/// <summary>
		/// Resets only the in-memory settings; Apply must follow for the process unit to see them.
		/// Process unit and decision defaults depend on the channel mode. The channel-level colour
		/// image flag is not reset.
		/// </summary>
		public void SetDefaults()
		{
			if (_channel.Intended == ChannelIntend.Custom)
			{
				return;
			}

			_processUnitSettings.Fetch(ProcessUnitParameters.GetDefaults(_channel.Mode));
			_convenientAlgSettings.Fetch(ConvenientAlgorithmParameters.Defaults);
			_compositeSettings.Fetch(CompositeAlgorithmParameters.Defaults);
			_motionSettings.Fetch(MotionDetectionAlgParameters.Defaults);
			_plateLocalizationSettings.Fetch(PlateLocalizationAlgParameters.Defaults);
			_recogStencilSettings.Fetch(RecogStencilAlgParameters.Defaults);
			_decisionAlgSettings.Fetch(DecisionAlgParameters.GetDefaults(_channel.Mode));
		}

		/// <summary>
		/// Registers each setting of a group one by one under the given node.
		/// </summary>
		private void RegisterSettings(String nameSpace, IAlgorithmSettings settings)
		{
			foreach (IGeneralSetting sett in settings.Settings)
			{
				_repository.RegisterParameter(nameSpace, sett);
			}
		}
	}
}
