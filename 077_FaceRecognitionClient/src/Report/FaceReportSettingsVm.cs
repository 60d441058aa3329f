using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Client.Report.Export;
using FaceRecognition.Common;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Helpers;

namespace FaceRecognition.Client.Report
{
    /// <summary>
    /// The face report's settings: the time span (local), the analyst's channels, the groups (none
    /// checked: every face) or one record of the database, and the export's format and file.
    /// </summary>
    internal class FaceReportSettingsVm : BaseViewModel
    {
        private readonly IFaceContext _faceContext;
        private readonly Guid _recordId;

        public FaceReportSettingsVm(IFaceContext faceContext, Guid recordId)
        {
            _faceContext = faceContext;
            _recordId = recordId;
            DateTimeLocalEnd = DateTime.Now;
            DateTimeLocalStart = DateTimeLocalEnd.AddDays(-1);
            Channels = ClientFaceUtils.GetFaceAnalystChannels(faceContext.PluginToolSet, faceContext.AnalystId);
            Groups = new ObservableCollection<FaceDatabaseGroupVm>();
            ExportCommand = new RelayCommand(o => ExportRequested?.Invoke((FaceReportExportFormat)o));
            LoadGroupsAsync();
        }

        public event Action<FaceReportExportFormat> ExportRequested;

        public ICommand ExportCommand { get; }

        public IReadOnlyList<Guid> Channels { get; }

        public ObservableCollection<FaceDatabaseGroupVm> Groups { get; }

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

        public bool IsShortFormat
        {
            get => NotifyPropertyGet(() => IsShortFormat);
            set => NotifyPropertySet(() => IsShortFormat, value);
        }

        /// <summary>Why the report can't be built, or null.</summary>
        public string GetError()
        {
            if (!Channels.Any())
            {
                return Localization.Strings.Plugins.Messages.ServerConnectionError;
            }

            return DateTimeLocalStart < DateTimeLocalEnd ? null : Localization.Strings.GUI.GUIcommon.InvalidValue;
        }

        public FaceReportSearchOptions GetSearchOptions()
        {
            List<FaceGroup> groups = Groups.Where(group => group.IsSelected)
                .Select(group => new FaceGroup(group.Id, group.ExternalId, group.Name, group.Color, group.IsAlarm, "")).ToList();
            var search = new UnifiedLogEventsSearchParams(SelectedItemsStrict<Guid>.CreateStrictSelective(Channels), SelectedItems<EventCategories>.CreateAll(),
                SelectedItemsStrict<Guid>.CreateStrictSelective(new[] { FaceReportArchiveProvider.EventId }), DateTimeLocalStart.ToUniversalTime(),
                DateTimeLocalEnd.ToUniversalTime(), SelectedItems<EventInitiatorTypes>.CreateNothing(), SelectedItems<Guid>.CreateNothing(), false);
            RawQueryOptions query = null;
            if (_recordId != Guid.Empty)
            {
                query = new RawQueryOptions();
                query.AddComparison(0, ArchiveDbDataComparisonTypes.Equal, _recordId); // field 0 of the face event: FaceId
            }

            return new FaceReportSearchOptions(search, query, new FaceReportFilterParameters { SelectedGroups = groups.Any() ? groups : null });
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
                LogManager.LogException(e, "Failed to load the face groups of the report");
            }
        }
    }
}
