using System;

namespace PeopleCounting3D.Common.Commands
{
    /// <summary>
    /// Asks the analyst to stream trajectories and outlines; a viewer repeats it on KeepAliveDueEvent.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class EnableVisualsCommand
    {
    }
}
