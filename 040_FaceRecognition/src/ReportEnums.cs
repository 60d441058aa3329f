/*
 * Report option enums for the time step, gender filter, age range and emotion selection.
 */
using System;
using System.ComponentModel;

namespace FaceRecognition
{
	public enum SelectedTimeStep
	{
		Hours,
		Days,
		Week,
		Month,
	}

	public enum SelectedGender
	{
		Both,
		Female,
		Male
	}

	public enum SelectedAgeRangeUpperValue
	{   
		/// <summary>
		/// Values are explicit, so casting Adult to int gives 30 and Senior gives 100; None is 0
		/// and has an empty description.
		/// </summary>
		[Description("")]
		None = 0,
		[Description("FaceRecognitionPlugin.Reports.Young")]
		Young = 18,
		[Description("FaceRecognitionPlugin.Reports.Adult")]
		Adult = 30,
		[Description("FaceRecognitionPlugin.Reports.MiddleAge")]
		MiddleAged = 45,
		[Description("FaceRecognitionPlugin.Reports.Old")]
		Senior = 100
	}

	/// <summary>
	/// Flags enum with bit values 1, 2 and 4, so selections combine: Positive | Negative equals 5,
	/// which is a dictionary key distinct from either value alone.
	/// </summary>
	[Flags]
	public enum SelectedEmotion
	{
		[Description("FaceRecognitionPlugin.Reports.PositiveEmotionsShort")]
		Positive = 1,
		[Description("FaceRecognitionPlugin.Reports.NeutralEmotionsShort")]
		Neutral = 2,
		[Description("FaceRecognitionPlugin.Reports.NegativeEmotionsShort")]
		Negative = 4
	}
}
