using System;

namespace PeopleCounting3D.Common.Commands
{
    /// <summary>
    /// Asks the analyst for the counts; it answers with CountersUpdatedEvent.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class SendCountersCommand
    {
    }
}
