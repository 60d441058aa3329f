using System;
using System.Windows;

namespace HardHatDetection.Common.TrajectoryStates
{
    /// <summary>A tracked object's state: where it was last seen, in fractions of the frame.</summary>
    [Serializable]
    [GardalorSerializable]
    public abstract class TrajectoryState
    {
        protected TrajectoryState(Rect lastNodeRect)
        {
            LastNodeRect = lastNodeRect;
        }

        public Rect LastNodeRect { get; }
    }
}
