using System.Windows;

namespace Gardalor.Analysis
{
    public static class MotionObjectGeometry
    {
        /// <summary>
        /// The object's box in the motion map's cells.
        /// </summary>
        public static Rect GetMotionObjectRectangle(MotionObject motionObject)
        {
            return motionObject.GetRelativeResponse();
        }
    }
}
