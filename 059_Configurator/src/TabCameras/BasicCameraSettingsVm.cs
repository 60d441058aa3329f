/*
 * Holds the basic settings of one camera channel, or of a group of channels, for the
 * configurator's camera tab. The constructor copies the starting values out of the channel
 * settings objects, and each property setter writes the accepted value back to them and raises
 * BasicCameraSettingsChanged. Values are adjusted on the way in: a recorder licence forces motion
 * detection off, a stream the device type does not support is forced off, and choosing the Persee
 * type fills in connection defaults. CreateNewParamsForSelectedDevice resets everything for a
 * newly chosen device, and InitParamsFromSettings re-reads the three additional-stream flags.
 */
using System;
using System.Linq.Expressions;
using Gardalor;
using Configurator.Common;
using Configurator.TabCameras.CommonConfigLogic;
using GUISDK.Helpers;

namespace Configurator.TabCameras
{
    internal class BasicCameraSettingsVm : BaseViewModel
    {
        #region .ctor

        /// <summary>
        /// Receives every accepted value of the licence, doorphone, stream and motion-detector
        /// properties, so the settings object stays in step with what the view shows.
        /// </summary>
        private readonly IChannelBasicSettings _channelBasicSettings;

        private readonly IDeviceInfoProvider _deviceInfoProvider;

        /// <summary>
        /// Supplies the device type id that the stream setters and DevTypeId read, and the IP and
        /// login fields that SetDefaultPerseeParams overwrites.
        /// </summary>
        private readonly IChannelConnectionSettings _channelConnectionSettings;

        private readonly IChannelMotionDetectionSettings _channelMotionDetectionSettings;

        public BasicCameraSettingsVm(bool isGroupSettings, IChannelConnectionSettings channelConnectionSettings, 
            IChannelMotionDetectionSettings channelMotionDetectionSettings, IDeviceInfoProvider deviceInfoProvider, IChannelBasicSettings channelBasicSettings)
        {
            // Must be assigned before the stream properties below: their setters read
            // IsGroupSettings, and the two providers, to decide whether to force an unsupported
            // stream off.
            IsGroupSettings = isGroupSettings;
            _channelBasicSettings = channelBasicSettings;
            _deviceInfoProvider = deviceInfoProvider;
            _channelConnectionSettings = channelConnectionSettings;
            _channelMotionDetectionSettings = channelMotionDetectionSettings;

            // Each assignment goes through its setter, so the values read here are checked and
            // written back. For example, if the settings say SecondAdd is on but the device type
            // does not support it, the property becomes false and false is stored back into
            // _channelBasicSettings.
            IsSpecialRecorderLicenseActive = channelBasicSettings.IsSpecialRecorderLicenseActive;
            IsDoorphone = channelBasicSettings.IsDoorphone;
            IsAlternativeStreamActive = channelBasicSettings.IsStreamActive(StreamTypes.Additional);
            IsSecondAlternativeStreamActive = channelBasicSettings.IsStreamActive(StreamTypes.SecondAdd);
            IsThirdAlternativeStreamActive = channelBasicSettings.IsStreamActive(StreamTypes.ThirdAdd);
            MotionDetectorIsActive = channelBasicSettings.IsMotionDetectorActive;
            // IsPersee and IsOnvifDevice hold the device type as it was when they were last set,
            // while DevTypeId below always reads the current value.
            IsPersee = channelConnectionSettings.ChannelGeneralSettings.DevTypeId == DeviceHelper.PerseeDeviceGuid;
            IsOnvifDevice = channelConnectionSettings.ChannelGeneralSettings.DevTypeId == DeviceHelper.OnvifDeviceGuid;
        }

        #endregion


        #region Public protperties

        public event Action BasicCameraSettingsChanged;
        public event Action MotionDetectorSettingsChanged;
        public Guid DevTypeId => _channelConnectionSettings.ChannelGeneralSettings.DevTypeId;

        /// <summary>
        /// While this is true, the stream setters keep values the device type does not support;
        /// once it is false they force such streams off.
        /// </summary>
        public bool ModelNotSelected
        {
            get { return NotifyPropertyGet(() => ModelNotSelected); }
            set
            {
                if (ModelNotSelected == value)
                {
                    return;
                }

                NotifyPropertySet(() => ModelNotSelected, value);

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        public bool IsSpecialRecorderLicenseActive
        {
            get { return NotifyPropertyGet(() => IsSpecialRecorderLicenseActive); }
            set
            {
                if (IsSpecialRecorderLicenseActive == value)
                {
                    return;
                }

                // The new value is stored before the check, so the MotionDetectorIsActive setter
                // sees the licence as active and forces the detector to false.
                NotifyPropertySet(() => IsSpecialRecorderLicenseActive, value);
                if (IsSpecialRecorderLicenseActive)
                {
                    MotionDetectorIsActive = false;
                }
                _channelBasicSettings.IsSpecialRecorderLicenseActive = value;

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        public bool? IsDoorphone
        {
            get { return NotifyPropertyGet(() => IsDoorphone); }
            set
            {
                if (IsDoorphone == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsDoorphone, value);
                _channelBasicSettings.IsDoorphone = value;

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        public bool IsPersee
        {
            get { return NotifyPropertyGet(() => IsPersee); }
            set
            {
                if (IsPersee == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsPersee, value);

                // Only switching to Persee applies the defaults; switching away leaves the
                // connection fields as they are.
                if (value)
                {
                    SetDefaultPerseeParams();
                }

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        public bool IsOnvifDevice
        {
            get { return NotifyPropertyGet(() => IsOnvifDevice); }
            // Only set from this class: in the constructor and in
            // CreateNewParamsForSelectedDevice.
            private set
            {
                if (IsOnvifDevice == value)
                {
                    return;
                }

                NotifyPropertySet(() => IsOnvifDevice, value);

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        /// <summary>
        /// Types other than the three additional streams are ignored.
        /// </summary>
        public void SetIsStreamActive(StreamTypes streamType, bool? isStreamActive)
        {
            switch (streamType)
            {
                case StreamTypes.Additional:
                    IsAlternativeStreamActive = isStreamActive;
                    break;
                case StreamTypes.SecondAdd:
                    IsSecondAlternativeStreamActive = isStreamActive;
                    break;
                case StreamTypes.ThirdAdd:
                    IsThirdAlternativeStreamActive = isStreamActive;
                    break;
            }
        }

        /// <summary>
        /// Types other than the three additional streams are reported as active.
        /// </summary>
        public bool? IsStreamActive(StreamTypes streamType)
        {
            switch (streamType)
            {
                case StreamTypes.Additional:
                    return IsAlternativeStreamActive;
                case StreamTypes.SecondAdd:
                    return IsSecondAlternativeStreamActive;
                case StreamTypes.ThirdAdd:
                    return IsThirdAlternativeStreamActive;
            }

            return true;
        }

        #endregion

        #region Private members

        private bool? IsAlternativeStreamActive
        {
            get { return NotifyPropertyGet(() => IsAlternativeStreamActive); }
            set
            {
                var isStreamActive = value;
                // Support is checked against the current device type, but the value is kept when
                // the model is not selected or the settings apply to a group. A null value is only
                // replaced when the stream is unsupported.
                if (!_deviceInfoProvider.IsStreamSupported(_channelConnectionSettings.ChannelGeneralSettings.DevTypeId, StreamTypes.Additional) &&
                    !ModelNotSelected && !IsGroupSettings)
                {
                    isStreamActive = false;
                }

                // The comparison uses the adjusted value, so asking for true on an unsupported
                // stream that is already false changes nothing and raises no event.
                if (IsAlternativeStreamActive == isStreamActive)
                {
                    return;
                }

                NotifyPropertySet(() => IsAlternativeStreamActive, isStreamActive);
                _channelBasicSettings.SetIsStreamActive(StreamTypes.Additional, IsAlternativeStreamActive);

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        private bool? IsSecondAlternativeStreamActive
        {
            get { return NotifyPropertyGet(() => IsSecondAlternativeStreamActive); }
            set
            {
                var isStreamActive = value;
                if (!_deviceInfoProvider.IsStreamSupported(_channelConnectionSettings.ChannelGeneralSettings.DevTypeId, StreamTypes.SecondAdd) &&
                    !ModelNotSelected && !IsGroupSettings)
                {
                    isStreamActive = false;
                }

                if (IsSecondAlternativeStreamActive == isStreamActive)
                {
                    return;
                }

                NotifyPropertySet(() => IsSecondAlternativeStreamActive, isStreamActive);
                _channelBasicSettings.SetIsStreamActive(StreamTypes.SecondAdd, IsSecondAlternativeStreamActive);

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        private bool? IsThirdAlternativeStreamActive
        {
            get { return NotifyPropertyGet(() => IsThirdAlternativeStreamActive); }
            set
            {
                var isStreamActive = value;
                if (!_deviceInfoProvider.IsStreamSupported(_channelConnectionSettings.ChannelGeneralSettings.DevTypeId, StreamTypes.ThirdAdd) &&
                    !ModelNotSelected && !IsGroupSettings)
                {
                    isStreamActive = false;
                }

                if (IsThirdAlternativeStreamActive == isStreamActive)
                {
                    return;
                }

                NotifyPropertySet(() => IsThirdAlternativeStreamActive, isStreamActive);
                _channelBasicSettings.SetIsStreamActive(StreamTypes.ThirdAdd, IsThirdAlternativeStreamActive);

                BasicCameraSettingsChanged?.Invoke();
            }
        }

        public bool? MotionDetectorIsActive
        {
            get { return NotifyPropertyGet(() => MotionDetectorIsActive); }
            set
            {
                bool? isMotionDetectorActive = value;
                // An active recorder licence overrides the requested value, so asking for true, or
                // for null, stores false.
                if (IsSpecialRecorderLicenseActive)
                {
                    isMotionDetectorActive = false;
                }
                if (MotionDetectorIsActive == isMotionDetectorActive)
                {
                    return;
                }

                NotifyPropertySet(() => MotionDetectorIsActive, isMotionDetectorActive);
                _channelBasicSettings.IsMotionDetectorActive = MotionDetectorIsActive;

                // For a group the per-device motion detector setting is left untouched.
                if (!IsGroupSettings)
                {
                    SetIsDeviceMotionDetectorActive();
                }

                // MotionDetectorSettingsChanged fires before BasicCameraSettingsChanged.
                MotionDetectorSettingsChanged?.Invoke();
                BasicCameraSettingsChanged?.Invoke();
            }
        }

        public bool IsGroupSettings { get; }


        #endregion

        #region Public methods

        public void CreateNewParamsForSelectedDevice(TabConnection.DeviceItemType itemType, Guid devTypeId)
        {
            // The licence is set first, so choosing a recorder turns motion detection off before
            // the other fields change.
            IsSpecialRecorderLicenseActive = itemType == TabConnection.DeviceItemType.Recorder;
            IsDoorphone = itemType == TabConnection.DeviceItemType.Doorphone;
            IsPersee = devTypeId == DeviceHelper.PerseeDeviceGuid;
            IsOnvifDevice = devTypeId == DeviceHelper.OnvifDeviceGuid;
            // The stream setters run while ModelNotSelected still has its old value. If it is
            // still true, unsupported streams keep these defaults; InitParamsFromSettings can
            // re-apply them once it is false.
            IsAlternativeStreamActive = true;
            IsSecondAlternativeStreamActive = false;
            IsThirdAlternativeStreamActive = false;
            ModelNotSelected = false;
            // Raised once more at the end, even though each changed setter has already raised it.
            BasicCameraSettingsChanged?.Invoke();
        }

        public void InitParamsFromSettings()
        {
            // Each value goes through its setter again, so the device-type check is applied to
            // what is stored and a forced false is written back.
            IsAlternativeStreamActive = _channelBasicSettings.IsStreamActive(StreamTypes.Additional);
            IsSecondAlternativeStreamActive = _channelBasicSettings.IsStreamActive(StreamTypes.SecondAdd);
            IsThirdAlternativeStreamActive = _channelBasicSettings.IsStreamActive(StreamTypes.ThirdAdd);
        }

        private void SetIsDeviceMotionDetectorActive()
        {
            // A false or a null detector value both switch the device motion detector off; true
            // leaves it as it is.
            if (MotionDetectorIsActive != true && !IsGroupSettings)
            {
                _channelMotionDetectionSettings.IsDeviceMotionDetectorActive = false;
            }
        }

        private void SetDefaultPerseeParams()
        {
            var ipAddress = _channelConnectionSettings.Ip;
            var login = _channelConnectionSettings.Login;

            // An empty IP or a loopback IP is replaced with a fixed default, and an empty login or
            // the stock default login is replaced with a fixed one. Any other value the user
            // entered is kept.
            if (ipAddress == "127.0.0.1" || string.IsNullOrEmpty(ipAddress))
            {
                _channelConnectionSettings.Ip = "192.168.100.201";
            }

            if (string.IsNullOrEmpty(login) || login == "admin")
            {
                _channelConnectionSettings.Login = "root";
            }
        }

        #endregion
    }
}
