using System;

namespace Gardalor
{
    /// <summary>
    /// A plug-in's settings as the config stores them: the plug-in's general settings (one for all
    /// channels) and the settings of one channel. Each is whatever the plug-in's settings dialog
    /// returned, deserialized from the config; null when none are stored. A value type, so a
    /// dialog that changes a copy hands the change back by returning it.
    /// </summary>
    [Serializable]
    public struct PluginSettings
    {
        public object generalSettings;

        public object channelSpecificSettings;
    }
}
