using System;

namespace InteractiveSearch.Common
{
    /// <summary>The base of the search's settings classes, stored binary-formatted in the config.</summary>
    [Serializable, GardalorSerializable]
    public abstract class SettingsBase
    {
    }
}
