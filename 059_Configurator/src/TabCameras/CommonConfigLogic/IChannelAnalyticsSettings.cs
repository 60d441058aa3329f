using Gardalor;
using Gardalor.Analysis;
using Gardalor.Analysis.SoundAnalysis;
using Gardalor.Config;
using Gardalor.DecodingProviding;

using System;
using System.Collections.Generic;

namespace Configurator.TabCameras.CommonConfigLogic
{
    /// <summary>
    /// Analytics settings of a channel; the nullable flags are null when channels being edited
    /// together disagree.
    /// </summary>
    internal interface IChannelAnalyticsSettings
    {
        IChannelGeneralSettings ChannelGeneralSettings { get; }

        /// <summary>Corresponds to CameraMotionDetectorActive config node.</summary>
        /// <remarks>String representation is written as numeric.<br />
        /// Corresponds to property of client library - <see cref="DevicePresetParams.IsMotionDetectorActive"/>
        /// If MD active on this setting, it mean that cameras MD must be used.<br /> See remarks to 
        /// <see cref="IChannelMotionDetectionSettings.IsDeviceMotionDetectorActive"/> property to determine what value use for analyze.
        /// </remarks>
        bool? IsDeviceMotionDetectorActive { get; }

        /// <summary>Corresponds to SoundAnalyzeActive config node.</summary>
        /// <remarks>
        /// String representation is written as numeric.
        /// Corresponds to client library <see cref="DevicePresetParams.IsSoundActive"/> property.
        /// </remarks>
        bool? IsSoundActive { get; }

        /// <summary>
        /// Analysters with settings, where key - analys plugin id, Value - analys settings.
        /// </summary>
        /// <remarks>
        /// Corresponds to Perspective node.
        /// </remarks>
        Dictionary<Guid, byte[]> AnalystsSettings { get; }

        /// <summary>Contains plugin ids enumeration with associated with channel analysts.</summary>
        /// <remarks>
        /// Do not contains ids of analysts defined in <see cref="IChannelAnalyticsSettings.AnalystsSettings"/>, they can has empty CommonConfig. <br/>
        /// If analyst attached then server will start it by sending appropriate command.
        /// </remarks>
        List<Guid> AttachedAnalystsForEditing { get; }

        /// <summary>
        /// True when at least one analyst is attached.
        /// </summary>
        bool IsAttachedAnyAnalyst();

        /// <summary>Corresponds to SoundDetector node.</summary>        
        SoundDetectorParameters SoundDetectorSettings { get; set; }
        /// <summary>
        /// Enables the sound detector configured in SoundDetectorSettings.
        /// </summary>
        bool IsSoundDetectorActive { get; set; }

        /// <summary>Corresponds to Perspective node.</summary>
        PerspectiveInitialiseSettings PerspectiveSettings { get; set; }
        /// <summary>
        /// Enables the perspective configured in PerspectiveSettings.
        /// </summary>
        bool IsPerspectiveActive { get; set; }

        /// <summary>
        /// <see cref="DevicePresetParams.UseAnalysts"/> 
        /// </summary>
        bool UseAnalysts { get; set; }

        /// <summary>
        /// Copies all analysts additional info 
        /// </summary>
        AdditionalDecodingInfo GetAdditionalDecodingInfo();
    }
}
