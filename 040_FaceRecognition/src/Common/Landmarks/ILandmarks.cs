/*
 * Five read-only facial landmark positions, given as floating-point System.Drawing.PointF values.
 */
using System.Drawing;

namespace FaceRecognition.Common.Landmarks
{
	public interface ILandmarks
	{
		PointF LeftEye { get; }
		PointF RightEye { get; }
		PointF Nose { get; }
		PointF LeftMouthEdge { get; }
		PointF RightMouthEdge { get; }
	}
}
