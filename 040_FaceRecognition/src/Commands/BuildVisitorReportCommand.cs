using System;
using System.Collections.Generic;
using FaceRecognition.Common;

namespace FaceRecognition.Commands
{
	/// <summary>
	/// Asks a server's face module for the visitors report of its channels: visitors per time step
	/// and their genders, ages and emotions, limited to the chosen ages, gender, emotions and groups.
	/// The server builds the report in the background and answers each repeat of the same command
	/// (same report id) with its progress; IsCanceled stops the build.
	/// </summary>
	[Serializable]
	[GardalorSerializable]
	public class BuildVisitorReportCommand : FaceCommand
	{
		public readonly DateTime StartTimeUtc;
		public readonly DateTime EndTimeUtc;
		public readonly List<Guid> ChannelIds;
		public readonly SelectedTimeStep TimeStep;
		public readonly Dictionary<SelectedAgeRangeUpperValue, bool> AgeRanges;
		public readonly SelectedGender Gender;
		public readonly SelectedEmotion Emotions;
		public readonly List<FaceGroup> Groups;
		public readonly Guid ReportId;
		public readonly bool IsCanceled;

		public BuildVisitorReportCommand(DateTime startTimeUtc, DateTime endTimeUtc, List<Guid> channelIds, SelectedTimeStep timeStep,
			Dictionary<SelectedAgeRangeUpperValue, bool> ageRanges, SelectedGender gender, SelectedEmotion emotions, List<FaceGroup> groups,
			Guid reportId, bool isCanceled = false)
		{
			StartTimeUtc = startTimeUtc;
			EndTimeUtc = endTimeUtc;
			ChannelIds = channelIds;
			TimeStep = timeStep;
			AgeRanges = ageRanges;
			Gender = gender;
			Emotions = emotions;
			Groups = groups;
			ReportId = reportId;
			IsCanceled = isCanceled;
		}
	}
}
