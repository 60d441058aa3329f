using System.Collections.ObjectModel;
using System.Linq;
using Gardalor.Config;
using Configurator.TabCameras.TabAnalyze;
using GUISDK.Helpers;

namespace Configurator.TabPermissions.Analytics
{
    /// <summary>
    /// The analytics modules whose events a group may see. A module the group doesn't forbid is
    /// shown checked; saving forbids every module left unchecked.
    /// </summary>
    internal class AnalyticsStageVm : BaseViewModel, IStage
    {
        private readonly CommonConfig _config;
        private readonly IAnalystMapProvider _analystMapProvider;
        private UserGroup _selectedGroup;

        public AnalyticsStageVm(bool isReadOnly, CommonConfig config, IAnalystMapProvider analystMapProvider)
        {
            IsReadOnly = isReadOnly;
            _config = config;
            _analystMapProvider = analystMapProvider;
        }

        public bool IsReadOnly { get; }

        public ObservableCollection<AnalyticsItemVm> Modules { get; } = new ObservableCollection<AnalyticsItemVm>();

        public string Name => Localization.Strings.Configurator.PermissionsEditor.AnaliticsStageName;

        public bool IsStageChecked
        {
            get { return NotifyPropertyGet(() => IsStageChecked); }
            set { NotifyPropertySet(() => IsStageChecked, value); }
        }

        public void FillModulesList(UserGroup selectedGroup)
        {
            if (selectedGroup == null)
                return;
            _selectedGroup = selectedGroup;
            Reinitialize();
        }

        public void Reinitialize()
        {
            Modules.Clear();
            foreach (IPluginDefinition module in _analystMapProvider.GetAllPluginDefinitions())
            {
                Modules.Add(new AnalyticsItemVm(IsReadOnly, module.Name, module.Id)
                {
                    IsChecked = !_selectedGroup.ForbiddenAnaliticModules.Contains(module.Id)
                });
            }
        }

        public void SaveChanges()
        {
            _selectedGroup.ForbiddenAnaliticModules = Modules.Where(module => module.IsChecked != true).Select(module => module.ModuleId).ToList();
        }
    }
}
