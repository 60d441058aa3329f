using System;

namespace PeopleCounting3D.Common.Commands
{
    /// <summary>
    /// Switches the analyst's debugging on or off.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class ChangeDebugStatusCommand
    {
        public ChangeDebugStatusCommand(bool isDebugEnabled)
        {
            IsDebugEnabled = isDebugEnabled;
        }

        public bool IsDebugEnabled { get; }
    }
}
