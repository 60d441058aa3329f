using System;
using System.Windows;

namespace AbandonedObject.Common
{
    /// <summary>An object the overlay draws: its place (in fractions of the frame), its state and when it appeared (UTC).</summary>
    [Serializable]
    [GardalorSerializable]
    public class AbandonedObjectPositionData
    {
        public AbandonedObjectPositionData(Rect position, AbandonedObjectState state, DateTime appearanceTime)
        {
            Position = position;
            State = state;
            AppearanceTime = appearanceTime;
        }

        public Rect Position { get; }

        public AbandonedObjectState State { get; }

        public DateTime AppearanceTime { get; }
    }
}
