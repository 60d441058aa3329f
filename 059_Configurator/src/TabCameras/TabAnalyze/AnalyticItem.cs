/*
 * Builds the view model for one analytic plugin entry in a camera's analytics list. The
 * constructor stores the requirement flags and camera state, builds the help text from those
 * flags, then runs SetActivity. SetActivity checks conditions in a fixed order and puts the item
 * into one of four visibility, enablement and activity states. Every change to IsActive calls the
 * virtual OnActivated or OnDeactivated hook and then raises TreeSettingsChanged. Subclasses fill
 * in those hooks and OpenSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Gardalor.Config;
using Gardalor.GUI;
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using Configurator.TabCameras.TabAnalyze.PluginLicensing;
using GUISDK.Helpers;

namespace Configurator.TabCameras.TabAnalyze
{
    internal class AnalyticItem : BaseViewModel
    {
        private readonly BasicCameraSettingsVm _basicCameraSettingsVm;
        private readonly bool _isAnalyticOnPlatformDisabled;
        /// <summary>
        /// True only while SetActive runs, so the IsActive setter can tell SetActive calls apart
        /// from direct assignments.
        /// </summary>
        private bool _isInit;

        /// <summary>
        /// Read by SetActivity for the channel's motion detector, perspective and sound state.
        /// </summary>
        protected readonly IChannelAnalyticsSettings ChannelAnalyticsSettings;
        protected readonly ICameraStreamsSettingsEditor CameraStreamsSettingsEditor;

        public ICommand ClearSettingsCommand
        {
            get { return NotifyPropertyGet(() => ClearSettingsCommand); }
            set { NotifyPropertySet(() => ClearSettingsCommand, value); }
        }

        public ICommand OpenSettingsCommand
        {
            get { return NotifyPropertyGet(() => OpenSettingsCommand); }
            set { NotifyPropertySet(() => OpenSettingsCommand, value); }
        }

        /// <summary>
        /// Set to true only by SetActive(true), in the shown code.
        /// </summary>
        public bool IsSettingsWasOpen
        {
            get { return NotifyPropertyGet(() => IsSettingsWasOpen); }
            set { NotifyPropertySet(() => IsSettingsWasOpen, value); }
        }

        public bool AreSettingsEnabled
        {
            get { return NotifyPropertyGet(() => AreSettingsEnabled); }
            set { NotifyPropertySet(() => AreSettingsEnabled, value); }
        }

        public bool IsSoundRequired
        {
            get { return NotifyPropertyGet(() => IsSoundRequired); }
            set { NotifyPropertySet(() => IsSoundRequired, value); }
        }

        public bool IsActive
        {
            get { return NotifyPropertyGet(() => IsActive); }
            set
            {
                // The new value is stored before the hooks run, so OnActivated and OnDeactivated
                // already see the updated IsActive.
                NotifyPropertySet(() => IsActive, value);
                if (value)
                        OnActivated();
                else
                        OnDeactivated();
                // A direct assignment of true leaves IsSettingsWasOpen unchanged; only activation
                // through SetActive sets it.
                if (_isInit && value)
                        IsSettingsWasOpen = true;
                // Raised on every set, including false and repeated values, after the hooks have
                // run.
                if (TreeSettingsChanged != null)
                    TreeSettingsChanged();
            }
        }

        /// <summary>
        /// Wraps the IsActive assignment in the _isInit flag and clears the flag afterwards.
        /// </summary>
        public void SetActive(bool isActive)
        {
            _isInit = true;
            IsActive = isActive;
            _isInit = false;
        }

        public string Name
        {
            get { return NotifyPropertyGet(() => Name); }
            set { NotifyPropertySet(() => Name, value); }
        }

        public bool IsSettingsRequired
        {
            get { return NotifyPropertyGet(() => IsSettingsRequired); }
            set { NotifyPropertySet(() => IsSettingsRequired, value); }
        }

        public string HelpText
        {
            get { return NotifyPropertyGet(() => HelpText); }
            set { NotifyPropertySet(() => HelpText, value); }
        }

        public bool IsEnabled
        {
            get { return NotifyPropertyGet(() => IsEnabled); }
            set { NotifyPropertySet(() => IsEnabled, value); }
        }

        public string PluginId
        {
            get { return NotifyPropertyGet(() => PluginId); }
            set { NotifyPropertySet(() => PluginId, value); }
        }

        public bool IsVisible
        {
            get { return NotifyPropertyGet(() => IsVisible); }
            set { NotifyPropertySet(() => IsVisible, value); }
        }

        public bool IsPerspectiveRequired
        {
            get { return NotifyPropertyGet(() => IsPerspectiveRequired); }
            set { NotifyPropertySet(() => IsPerspectiveRequired, value); }
        }

        public bool IsInternalMotionDetectorRequired
        {
            get { return NotifyPropertyGet(() => IsInternalMotionDetectorRequired); }
            set { NotifyPropertySet(() => IsInternalMotionDetectorRequired, value); }
        }

        public bool IsUnavailableForVideoAnalyticsServer
        {
            get { return NotifyPropertyGet(() => IsUnavailableForVideoAnalyticsServer); }
            set { NotifyPropertySet(() => IsUnavailableForVideoAnalyticsServer, value); }
        }

        public TrialButtonVm TrialButtonVm
        {
            get { return NotifyPropertyGet(() => TrialButtonVm); }
            set { NotifyPropertySet(() => TrialButtonVm, value); }
        }

        public IPluginDefinition PluginDefinition { get; }

        public AnalyticItem(IPluginDefinition pluginDefinition, IChannelAnalyticsSettings channelAnalyticsSettings, ICameraStreamsSettingsEditor cameraStreamsSettingsEditor, BasicCameraSettingsVm basicCameraSettingsVm, bool isPerspectiveRequired, bool isInternalMotionDetectorRequired, bool isSoundRequired, bool isAnalyticOnPlatformDisabled, TrialButtonVm trialButtonVm, bool isUnavailableForVideoAnalyticsServer)
        {
            PluginDefinition = pluginDefinition;
            ChannelAnalyticsSettings = channelAnalyticsSettings;
            _basicCameraSettingsVm = basicCameraSettingsVm;
            _isAnalyticOnPlatformDisabled = isAnalyticOnPlatformDisabled;
            IsPerspectiveRequired = isPerspectiveRequired;
            IsInternalMotionDetectorRequired = isInternalMotionDetectorRequired;
            IsUnavailableForVideoAnalyticsServer = isUnavailableForVideoAnalyticsServer;
            CameraStreamsSettingsEditor = cameraStreamsSettingsEditor;
            IsSoundRequired = isSoundRequired;

            // HelpText must be built before SetActivity, because SetActivity clears it when
            // analytics are disabled on the platform; swapping the two calls would leave the hints
            // in place.
            AreSettingsEnabled = PluginDefinition.AreSettingsEnabled;
            TrialButtonVm = trialButtonVm;
            HelpText = CreateHelpText();

            // This runs inside the constructor, so overrides of OnActivated and OnDeactivated run
            // before a derived constructor's body, and TreeSettingsChanged has no subscribers yet.
            SetActivity();
            // The command can run only while the item is active; the activity state is already
            // settled when it is created.
            OpenSettingsCommand = new RelayCommand(OpenSettings, o => IsActive);
        }

        /// <summary>
        /// Raised only by the IsActive setter, not by changes to other properties.
        /// </summary>
        public event Action TreeSettingsChanged;

        /// <summary>
        /// Called by OpenSettingsCommand with the command parameter; the base implementation does
        /// nothing.
        /// </summary>
        public virtual void OpenSettings(object obj = null)
        {
        }

        /// <summary>
        /// Checks run in order and the first match wins, so a later condition is never reached once
        /// an earlier one applies.
        /// </summary>
        private void SetActivity()
        {
            // On Persee cameras only the matching user-control type stays shown (active but not
            // editable); every other plugin is hidden and deactivated.
            if (_basicCameraSettingsVm.IsPersee)
            {
                if (PluginDefinition.UserControlType != null &&
                    PluginDefinition.UserControlType.GUID == Guid.Parse("19E81851-F745-4F71-AE70-1D4B7BC3900B"))
                        SetVisibleAndActiveButDisabled();
                else
                    SetFullDisabled();

                return;
            }

            if (_basicCameraSettingsVm.IsSpecialRecorderLicenseActive)
            {
                SetFullDisabled();
                return;
            }

            // Outside Persee, the same control type that Persee keeps active is hidden entirely.
            if (PluginDefinition.UserControlType != null &&
                PluginDefinition.UserControlType.GUID == Guid.Parse("19E81851-F745-4F71-AE70-1D4B7BC3900B"))
            {
                SetFullDisabled();
                return;
            }
            // The item stays visible but locked, and the requirement hints are removed.
            if (_isAnalyticOnPlatformDisabled)
            {
                SetVisibleButDisabled();
                HelpText = string.Empty;
                return;
            }
            // Either motion detector satisfies the requirement; comparing to true treats a null
            // value as inactive. For example, a null device value with MotionDetectorIsActive true
            // passes this check.
            if (IsInternalMotionDetectorRequired && !(ChannelAnalyticsSettings.IsDeviceMotionDetectorActive == true || _basicCameraSettingsVm.MotionDetectorIsActive == true))
            {
                    SetVisibleButDisabled();
                    return;
            }
            if (IsUnavailableForVideoAnalyticsServer)
            {
                SetVisibleButDisabled();
                return;
            }
            if (IsPerspectiveRequired && !ChannelAnalyticsSettings.IsPerspectiveActive)
            {
                    SetVisibleButDisabled();
                    return;
            }
            // A null IsSoundActive counts as inactive, just like false.
            if (IsSoundRequired && !(ChannelAnalyticsSettings.IsSoundActive == true))
            {
                    SetVisibleButDisabled();
                    return;
            }

            // Reached only when no earlier condition matched.
            SetVisibleAndEnabled();
        }

        private string CreateHelpText()
        {
            // Adds one line per requirement flag in a fixed order. For example, perspective and
            // sound together give two lines joined by Environment.NewLine.
            List<string> helpTextStrings = new List<string>();
            if (IsPerspectiveRequired)
                helpTextStrings.Add(Localization.Strings.Configurator.ChannelTab.PerspectiveMustBeActive);
            if (IsInternalMotionDetectorRequired)
                helpTextStrings.Add(Localization.Strings.Configurator.ChannelTab.MotionDetectorMustBeActive);
            if (IsUnavailableForVideoAnalyticsServer)
                helpTextStrings.Add(Localization.Strings.Configurator.ChannelTab.UnavailableForVideoAnalyticsServer);
            if (IsSoundRequired)
                helpTextStrings.Add(Localization.Strings.Configurator.ChannelTab.SoundMustBeActive);
            
            if(helpTextStrings.Count == 0)
                return string.Empty;

            return string.Join(Environment.NewLine, helpTextStrings);
        }

        private void SetVisibleAndEnabled()
        {
            IsEnabled = true;
            IsVisible = true;
        }

        /// <summary>
        /// Deactivates through SetActive, so the hooks and TreeSettingsChanged fire just as they do
        /// for a normal deactivation.
        /// </summary>
        private void SetFullDisabled()
        {
            IsEnabled = false;
            SetActive(false);
            IsVisible = false;
        }

        private void SetVisibleButDisabled()
        {
            IsEnabled = false;
            SetActive(false);
            IsVisible = true;
        }

        /// <summary>
        /// The only state that activates the item; because it goes through SetActive, it also sets
        /// IsSettingsWasOpen.
        /// </summary>
        private void SetVisibleAndActiveButDisabled()
        {
            IsEnabled = false;
            SetActive(true);
            IsVisible = true;
        }

        /// <summary>
        /// Hook called from the IsActive setter each time it is set to false, before
        /// TreeSettingsChanged is raised.
        /// </summary>
        protected virtual void OnDeactivated()
        {
        }

        /// <summary>
        /// Hook called from the IsActive setter each time it is set to true, before
        /// IsSettingsWasOpen is updated and before TreeSettingsChanged is raised.
        /// </summary>
        protected virtual void OnActivated()
        {
        }
    }
}
