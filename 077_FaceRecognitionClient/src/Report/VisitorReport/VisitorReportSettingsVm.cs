using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Common;
using Gardalor;
using GUISDK;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Report.VisitorReport
{
    /// <summary>
    /// The visitors report's settings: the face database (choosing another raises ReportChanging), its
    /// channels of the visitor statistics analyst (all checked at first), the period (local), the time
    /// step of the chart, and the ages, gender, emotions and groups of the visitors counted.
    /// </summary>
    internal class VisitorReportSettingsVm : BaseViewModel
    {
        private readonly IFaceContext _faceContext;
        private readonly FaceDatabaseDescriptionProvider _databaseDescriptionProvider;
        private readonly CheckableChannelTreeBuilder _channelsTreeBuilder = new CheckableChannelTreeBuilder();

        public VisitorReportSettingsVm(IFaceContext faceContext)
        {
            _faceContext = faceContext;
            DateTimeLocalEnd = DateTime.Now;
            DateTimeLocalStart = DateTimeLocalEnd.AddDays(-1);
            TimeSteps = (SelectedTimeStep[])Enum.GetValues(typeof(SelectedTimeStep));
            Genders = (SelectedGender[])Enum.GetValues(typeof(SelectedGender));
            AgeRanges = Enum.GetValues(typeof(SelectedAgeRangeUpperValue)).Cast<SelectedAgeRangeUpperValue>().Where(range => range != SelectedAgeRangeUpperValue.None)
                .Select(range => new VisitorReportFilterItemVm<SelectedAgeRangeUpperValue>(range)).ToList();
            Emotions = Enum.GetValues(typeof(SelectedEmotion)).Cast<SelectedEmotion>().Select(emotion => new VisitorReportFilterItemVm<SelectedEmotion>(emotion)).ToList();
            Groups = new ObservableCollection<FaceDatabaseGroupVm>();
            _databaseDescriptionProvider = new FaceDatabaseDescriptionProvider(faceContext.PluginToolSet);
            Databases = _databaseDescriptionProvider.GetAllDescriptions(ClientFaceUtils.VisitorStatisticsId);
            // Set without the setter, so that the database the report was made for raises no ReportChanging.
            NotifyPropertySet(() => CurrentDatabase, faceContext.DatabaseCache.FaceDatabaseDescription);
            LoadGroupsAsync();
        }

        public event Action ReportChanging;

        public IReadOnlyCollection<FaceDatabaseDescription> Databases { get; }

        public FaceDatabaseDescription CurrentDatabase
        {
            get => NotifyPropertyGet(() => CurrentDatabase);
            set
            {
                if (Equals(value, CurrentDatabase))
                {
                    return;
                }

                NotifyPropertySet(() => CurrentDatabase, value);
                ReportChanging?.Invoke();
            }
        }

        public DateTime DateTimeLocalStart
        {
            get => NotifyPropertyGet(() => DateTimeLocalStart);
            set => NotifyPropertySet(() => DateTimeLocalStart, value);
        }

        public DateTime DateTimeLocalEnd
        {
            get => NotifyPropertyGet(() => DateTimeLocalEnd);
            set => NotifyPropertySet(() => DateTimeLocalEnd, value);
        }

        public IReadOnlyList<SelectedTimeStep> TimeSteps { get; }

        public SelectedTimeStep SelectedTimeStep
        {
            get => NotifyPropertyGet(() => SelectedTimeStep);
            set => NotifyPropertySet(() => SelectedTimeStep, value);
        }

        public IReadOnlyList<SelectedGender> Genders { get; }

        public SelectedGender SelectedGender
        {
            get => NotifyPropertyGet(() => SelectedGender);
            set => NotifyPropertySet(() => SelectedGender, value);
        }

        public List<VisitorReportFilterItemVm<SelectedAgeRangeUpperValue>> AgeRanges { get; }

        public List<VisitorReportFilterItemVm<SelectedEmotion>> Emotions { get; }

        public ObservableCollection<FaceDatabaseGroupVm> Groups { get; }

        /// <summary>Fills the tree with the analyst's channels on the current database, all checked.</summary>
        public void InitializeChannelTree(IExtendedTree extendedTree)
        {
            var channels = ClientFaceUtils.GetFaceAnalystChannels(_faceContext.PluginToolSet, ClientFaceUtils.VisitorStatisticsId)
                .Where(channel => Equals(_databaseDescriptionProvider.GetDescription(ClientFaceUtils.VisitorStatisticsId, channel), CurrentDatabase)).ToList();
            _channelsTreeBuilder.BuildChannelsTree(extendedTree, _faceContext.PluginToolSet.ConfigReader.RootSecObjectDescription, channels);
            _channelsTreeBuilder.SetCheckedChannelsByGuid(channels);
            extendedTree.ExpandAllTree(true);
        }

        public bool AreInputParamsInvalid(out string errorMessage)
        {
            errorMessage = !_channelsTreeBuilder.GetCheckedChannels().Any() ? Localization.Strings.FaceRecognitionPlugin.Reports.NoChannelsSelected
                : DateTimeLocalStart >= DateTimeLocalEnd ? Localization.Strings.GUI.Report.MessageWrongTime : null;
            return errorMessage != null;
        }

        public VisitorsReportSearchOptions GetSearchOptions()
        {
            var emotions = Emotions.Where(emotion => emotion.IsSelected).Aggregate((SelectedEmotion)0, (all, emotion) => all | emotion.Value);
            var groups = Groups.Where(group => group.IsSelected).Select(group => new FaceGroup(group.Id, group.ExternalId, group.Name, group.Color, group.IsAlarm, "")).ToList();
            return new VisitorsReportSearchOptions(DateTimeLocalStart.ToUniversalTime(), DateTimeLocalEnd.ToUniversalTime(), _channelsTreeBuilder.GetCheckedChannelsIds(),
                SelectedTimeStep, AgeRanges.ToDictionary(range => range.Value, range => range.IsSelected), SelectedGender, emotions, groups);
        }

        private async void LoadGroupsAsync()
        {
            try
            {
                foreach (FaceGroup group in (await _faceContext.DatabaseCache.GetGroupsAsync()).OrderBy(group => group.Name))
                {
                    Groups.Add(new FaceDatabaseGroupVm(group));
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Failed to load the face groups of the visitors report");
            }
        }
    }
}
