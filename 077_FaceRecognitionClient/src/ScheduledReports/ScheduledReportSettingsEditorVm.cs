using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using FaceRecognition.Client.Common;
using FaceRecognition.Client.FaceDatabase;
using FaceRecognition.Common;
using FaceRecognition.Settings;
using GUISDK.Helpers;

namespace FaceRecognition.Client.ScheduledReports
{
    /// <summary>Settings of a scheduled face report: the groups of the face database whose persons it lists (none checked: every face).</summary>
    internal class ScheduledReportSettingsEditorVm : BaseViewModel
    {
        public ObservableCollection<FaceDatabaseGroupVm> Groups { get; } = new ObservableCollection<FaceDatabaseGroupVm>();

        /// <summary>Shows the database's groups, those of the settings checked.</summary>
        public async Task InitializeAsync(IFaceContext faceContext, FaceRecognitionScheduledReportSettings settings)
        {
            try
            {
                foreach (FaceGroup group in (await faceContext.DatabaseCache.GetGroupsAsync()).OrderBy(group => group.Name))
                {
                    Groups.Add(new FaceDatabaseGroupVm(group) { IsSelected = settings.GroupIds.Contains(group.Id) });
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e, "Failed to load the face groups of the scheduled report");
            }
        }

        public FaceRecognitionScheduledReportSettings GetReportSettings()
        {
            return new FaceRecognitionScheduledReportSettings { GroupIds = Groups.Where(group => group.IsSelected).Select(group => group.Id).ToList() };
        }
    }
}
