using System;

namespace PeopleCounting3D.Common.Commands
{
    /// <summary>
    /// Asks the analyst whether debugging is on; it answers with DebugStatus.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class SendDebugStatusCommand
    {
    }
}
