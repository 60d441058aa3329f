/*
 * Holds the filter values the report was started with, read once from the settings control and
 * then passed unchanged to the background build, the command and the table.
 */
namespace FaceRecognition.Client.Report.VisitorReport
{
    using System;
    using System.Collections.Generic;
    using FaceRecognition.Common;

    internal class VisitorsReportSearchOptions
    {
        #region Properties
        public DateTime StartTimeUtc { get; }

        public DateTime EndTimeUtc { get; }

        public List<Guid> SelectedChannels { get; }

        public SelectedTimeStep SelectedTimeIndex { get; }

        public Dictionary<SelectedAgeRangeUpperValue, bool> SelectedAgeRanges { get; }

        public SelectedGender SelectedGender { get; }

        public SelectedEmotion SelectedEmotions { get; }

        public List<FaceGroup> SelectedGroups { get; }

        #endregion

        #region Constructors
        /// <summary>
        /// All properties are get-only and set here. The channel list is copied, so later edits to
        /// the caller's list do not reach a running build; the age ranges and groups are stored as
        /// the same objects that were passed in.
        /// </summary>
        public VisitorsReportSearchOptions(DateTime startTimeUtc, DateTime endTimeUtc, IReadOnlyList<Guid> selectedChannels, SelectedTimeStep selectedTimeIndex, Dictionary<SelectedAgeRangeUpperValue, bool> selectedAgeRanges, SelectedGender selectedGender, SelectedEmotion selectedEmotions, List<FaceGroup> selectedGroups)
        {
            StartTimeUtc = startTimeUtc;
            EndTimeUtc = endTimeUtc;
            SelectedChannels = new List<Guid>(selectedChannels);
            SelectedTimeIndex = selectedTimeIndex;
            SelectedAgeRanges = selectedAgeRanges;
            SelectedGender = selectedGender;
            SelectedGroups = selectedGroups;
            SelectedEmotions = selectedEmotions;
        }

        #endregion

    }
}
