using System;

namespace Gardalor.Config
{
    /// <summary>One thinning layer as a settings page edits it; a null value means the channels differ.</summary>
    public interface IArchiveLayerThinningSettings
    {
        event Action SettingsChanged;

        bool? LayerEnabled { get; set; }

        double? NullableMaxDeepnessInDays { get; set; }

        double? NullableRequiredFps { get; set; }
    }
}
