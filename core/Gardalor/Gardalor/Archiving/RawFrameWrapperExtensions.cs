using System.Collections.Generic;
using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Archiving
{
    public static class RawFrameWrapperExtensions
    {
        /// <summary>Removes one consumer from every frame of the list.</summary>
        public static void DelConsumersForIEnumerable(this IEnumerable<RawFrameWrapper> frames)
        {
            foreach (RawFrameWrapper frame in frames)
            {
                frame.DelConsumer();
            }
        }
    }
}
