/*
 * Read-only view of one detected face: its index, timestamp, rectangle, gender, age, sharpness and
 * blur, yaw and rotation, image bytes, emotion and covered flag. FaceRect uses the WPF
 * System.Windows.Rect type.
 */
using System;
using System.Windows;
using FaceRecognition.Common;
using Landmarks = FaceRecognition.Common.Landmarks.ILandmarks;

namespace FaceRecognition.Server.Engine
{
	public interface IIndexWithInfo
	{
		IFaceIndex Index { get; }
		DateTime TimestampUtc { get; }
		Rect FaceRect { get; }

		FaceGender Gender { get; }
		int Age { get; }

		float Sharpness { get; }
		bool IsBlurred { get; }

		float YawDegrees { get; }
		bool IsRotated { get; }

		byte[] ImageBytes { get; }

		FaceEmotionPrediction Emotion { get; }

		bool IsFaceCovered { get; }
	}
}
