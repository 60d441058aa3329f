using System;
using System.Collections.Generic;
using Gardalor.Analysis;
using Gardalor.Analysis.VideoAnalysts;

/// <summary>
/// Between the detector's raw labels and the classes an alert zone watches: "person" for people,
/// and for vehicles the sub-class name in lower case ("car", "bus", "truck", "motorider", ...).
/// </summary>
internal static class DetectionLabelConverter
{
	private const string PersonLabel = "person";

	private static readonly DetectionSubClasses[] VehicleSubClasses =
	{
		DetectionSubClasses.Car, DetectionSubClasses.Bus, DetectionSubClasses.Truck, DetectionSubClasses.MotoLicensed,
		DetectionSubClasses.MotoPlate, DetectionSubClasses.MotoRider, DetectionSubClasses.MotoRiders2,
		DetectionSubClasses.MotoWithPlateRussia,
	};

	/// <summary>
	/// The labels of every object the classes and sub-classes take in; the Truck class (old lorries)
	/// takes trucks whatever the sub-classes.
	/// </summary>
	public static HashSet<string> ConvertDetectionClassesToLabels(DetectionClasses detectionClasses, DetectionSubClasses detectionSubClasses)
	{
		var labels = new HashSet<string>();
		if (detectionClasses.HasFlag(DetectionClasses.Person))
			labels.Add(PersonLabel);

		if (detectionClasses.HasFlag(DetectionClasses.Car))
		{
			foreach (var subClass in VehicleSubClasses)
			{
				if (detectionSubClasses.HasFlag(subClass))
					labels.Add(LabelOf(subClass));
			}
		}

		if (detectionClasses.HasFlag(DetectionClasses.Truck))
			labels.Add(LabelOf(DetectionSubClasses.Truck));

		return labels;
	}

	/// <summary>
	/// The main class of a raw label and its sub-class number (0 for people); an unknown label gives
	/// class -1.
	/// </summary>
	public static Tuple<PossibleClasses, int> ConvertRawLabelToDetectionClasses(string rawLabel)
	{
		if (rawLabel == PersonLabel)
			return Tuple.Create(PossibleClasses.Person, 0);

		foreach (var subClass in VehicleSubClasses)
		{
			if (rawLabel == LabelOf(subClass))
				return Tuple.Create(PossibleClasses.Object, (int)subClass);
		}

		return Tuple.Create((PossibleClasses)(-1), 0);
	}

	public static DetectionClasses ConvertPossibleClassToDetectionClasses(PossibleClasses possibleClass)
	{
		switch (possibleClass)
		{
			case PossibleClasses.Person:
				return DetectionClasses.Person;
			case PossibleClasses.Object:
				return DetectionClasses.Car;
			default:
				return DetectionClasses.Unknown;
		}
	}

	private static string LabelOf(DetectionSubClasses subClass)
	{
		return subClass.ToString().ToLowerInvariant();
	}
}
