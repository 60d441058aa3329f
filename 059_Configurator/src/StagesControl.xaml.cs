/*
 * Shows the configurator's stage buttons (channels, servers, users and groups, plans, views, apply
 * settings) as a single-choice group. The button's position in _buttonsGroup is cast straight to
 * ConfigStages, so the list order must match the enum values. Checking a button unchecks the
 * others, records the stage and raises StageChanged. Stages listed as disabled in the configurator
 * behaviour, or denied by the user's group, have their buttons disabled. The last constructed
 * instance is kept in a static field, so HideStagesForUser can act without a reference.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using ConfiguratorMain = Configurator.ConfigStorage.ConfiguratorMain;
namespace Configurator
{
    public partial class StagesControl
    {
        #region Properties
        /// <summary>
        /// Each constructor overwrites this field, so it always refers to the most recently created
        /// control.
        /// </summary>
        private static StagesControl _generalEditor;
        public static StagesControl GetGeneralEditor { get { return _generalEditor; } }
        private readonly List<LockableToggleButtonWithImage> _buttonsGroup;

        private static bool IsRussian
        {
            get { return Localization.LocalizationManager.Instance.CurrentLanguage.Name == "ru-RU"; }
        }

        private static bool IsEng
        {
            get { return Localization.LocalizationManager.Instance.CurrentLanguage.Name == "en-US"; }
        }
        #endregion
        #region Constructor
        public StagesControl()
        {
            InitializeComponent();
            _generalEditor = this;
            // The order here defines the index-to-ConfigStages mapping used by Button_Checked,
            // CurrentStage and ButtonHelp_OnClick.
            _buttonsGroup = new List<LockableToggleButtonWithImage> { BChannels, BServers, BUsersNGroups, BPlans, BViews, BSettingsApply };
            var disabledStages = ConfiguratorMain.ConfiguratorBehaviour.DisabledConfigStages ?? new List<ConfigStages>();
            if (disabledStages.Count > 0)
            {
                if (disabledStages.Contains(ConfigStages.Channels))
                    BChannels.IsEnabled = false;
                if (disabledStages.Contains(ConfigStages.Servers))
                    BServers.IsEnabled = false;
                if(disabledStages.Contains(ConfigStages.UserAndGroupManage))
                    BUsersNGroups.IsEnabled = false;
                if(disabledStages.Contains(ConfigStages.Plans))
                    BPlans.IsEnabled = false;
                if(disabledStages.Contains(ConfigStages.Out))
                    BViews.IsEnabled = false;
                if (disabledStages.Contains(ConfigStages.ApplySettings))
                    BSettingsApply.IsEnabled = false;

                // When any stage is disabled, Servers is selected directly through the handler,
                // which also raises StageChanged.
                Button_Checked(BServers, new RoutedEventArgs());
            }

            this.Loaded += OnLoaded;
        }

        private bool Localized()
        {
            // Returns false only for Russian (compared without regard to case). It returns true
            // when no language is set.
            return Localization.LocalizationManager.Instance.CurrentLanguage == null
                   || Localization.LocalizationManager.Instance.CurrentLanguage.Name.ToUpper() != "RU-RU";
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The contacts message and the taller window appear only when contacts are enabled and
            // the language is Russian.
            if (ConfigStorageManager.NeedShowContacts() && !Localized())
            {
                this.Height = 720;

                MessageControl.Visibility = System.Windows.Visibility.Visible;
            }
            HelpControl.Visibility = HelpProvider.ManualIsEnabled ? Visibility.Visible : Visibility.Collapsed;
                
            BChannels.Focus();
        }

        #endregion
        #region Methods

        private ConfigStages currentStage;

        public ConfigStages CurrentStage
        {
            get { return _currentStages; }
            // A value past the sixth stage throws ArgumentOutOfRangeException from the list
            // indexer.
            set { _buttonsGroup[(int) value].IsChecked = true; _currentStages = value; }
        }
        #endregion
        #region Event handlers

        private void Button_Checked(object sender, RoutedEventArgs e)
        {
            var caller = (LockableToggleButtonWithImage) sender;
            // The index is -1 if the sender is not in the group; that value is still cast to
            // ConfigStages.
            int index = _buttonsGroup.IndexOf(caller);
            foreach (LockableToggleButtonWithImage button in _buttonsGroup)
                if (button != caller)
                    button.IsChecked = false;
            // The handler is copied before the null check so that a concurrent unsubscribe cannot
            // null it between the check and the call.
            var localStageChanged = StageChanged;
            _currentStages = (ConfigStages) index;
            if (localStageChanged != null)
                localStageChanged(this, new EventArg<ConfigStages>((ConfigStages) index));
        }

        private ConfigStages _currentStages;

        private void ButtonHelp_OnClick(object sender, RoutedEventArgs e)
        {
            // Help is opened for the button of the stage recorded last.
            var s = _buttonsGroup[(int) _currentStages];
            if (s == null)
                HelpProvider.Executed(this, null);
            HelpProvider.Executed(s, null);
        }

		#endregion
        #region Events

		public event EventHandler<EventArg<ConfigStages>> StageChanged;

        #endregion

        /// <summary>
        /// Acts on the static instance, so a StagesControl must have been constructed first. It
        /// only disables buttons and never re-enables them. A junior admin also loses plans and
        /// users and groups.
        /// </summary>
        public static void HideStagesForUser(UserGroup userGroup)
        {
            if(!userGroup.CanConfigureChannels)
                GetGeneralEditor.BChannels.IsEnabled = false;
            if (!userGroup.CanConfigureServers)
                GetGeneralEditor.BServers.IsEnabled = false;
            if (userGroup.IsJuniorAdmin)
            {
                GetGeneralEditor.BPlans.IsEnabled = false;
                GetGeneralEditor.BUsersNGroups.IsEnabled = false;
            }
        }
    }
}
