/*
 * Event handlers for the channel settings editor that read and change the channel definition in
 * _chDef. Region selector dialogs set the object size sliders. A stream format change recomputes
 * the ONVIF resolution token and rebinds the stream options panel. Buttons open help, log, motion
 * detector test and camera settings dialogs, and text fields are trimmed after their bindings
 * update. Many handlers call ResetStatisticHolder, ClearPreview and RefreshDelegate so the running
 * preview and the owning view follow the change. ShowImportantTooltips shows at most one warning
 * balloon at a time, chosen by a fixed priority order.
 */
namespace Configurator
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;

    using Gardalor;
    using Gardalor.Config;
    using Gardalor.GUI;
    using Gardalor.GUI.AudioSettings;
    using Gardalor.GUI.BalloonTips;
    using Gardalor.GUI.NetworkPortsSetup;
    using Gardalor.GUI.NetworkPortsSetup.Model;
    using Gardalor.IpDevices.Registration;
    using Gardalor.IpDevices.Util;
    using Gardalor.RealTimeFrameProviding;

    using Configurator.Diagnostic.StatisticCollector;
    using GUISDK;
    using GUISDK.Helpers;
    using GUISDK.Plugins;

    using Localization.Strings;
    using Localization.Strings.Configurator;
    using EditorStrings = Localization.Strings.Configurator.ChannelSettingsEditor;

    using JetBrains.Annotations;

    partial class ChannelSettingsEditor : IPingSenderFactory, INetworkPortsDescriptionsProvider,
        INetworkPortAvailabilityCheckerFactory
    {
        /// <summary>
        /// Forces the channel into a reduced configuration. Analytics are turned on. Sound, PTZ,
        /// camera and built-in motion detection, indexing, interactive search, face and sound
        /// detection, perspective, push, cloud and multicast are all turned off, and only the
        /// analyst whose id equals peopleCounter3DId is kept. Notifications are raised last, so
        /// bound controls and the owner read the values already changed.
        /// </summary>
        void DisableSettingsForPersee(SecChannel chDef)
        {
            Guid peopleCounter3DId = Guid.Parse("19E81851-F745-4F71-AE70-1D4B7BC3900B");

            chDef.UseAnalysts = true;
            chDef.IsSoundOn = false;
            chDef.IsTransmitSoundOn = false;
            chDef.IsPTZ = false;

            chDef.MdConfigMode = MdConfigModes.EnableAnalyticsMdOnCameraDisableUtvMd;
            chDef.MotionStartEndEventEnabled = false;
            chDef.IsCamMDEnabled = false;
            chDef.IsIndexatorEnabled = false;
            chDef.IsInteractiveSearchEnabled = false;
            chDef.IsFaceDetectorEnabled = false;

            // The editing list and the settings dictionary are filtered by the same id, so no
            // settings remain for analysts that were detached. If that id was never attached, both
            // end up empty.
            chDef.AttachedAnalystsForEditing.RemoveAll(id => !id.Equals(peopleCounter3DId));
            // ToDictionary builds a new dictionary, and that dictionary replaces the property
            // value instead of the old one being edited in place.
            chDef.AnalystsSettings = chDef.AnalystsSettings.Where(pair => pair.Key.Equals(peopleCounter3DId))
                .ToDictionary(x => x.Key, x => x.Value);

            chDef.SoundDetectorEnable = false;
            chDef.PerspectiveEnable = false;
            chDef.PushDeviceChannel = false;
            chDef.PushToCloud = false;
            chDef.MulticastEnabled = false;
            chDef.UnicastSuppressed = false;

            // An empty property name in PropertyChanged tells WPF bindings that every property of
            // the source may have changed.
            OnPropertyChanged(String.Empty);
            RefreshDelegate?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Seeds the selector with a rectangle of the current minimum motion object size, centred
        /// in the frame in relative 0..1 units. On OK it writes the chosen size to the sliders,
        /// capped at 0.5 and rounded to two decimals. Example: MinObjWidth 0.2 gives X = 0.5 - 0.1
        /// = 0.4. A selection 0.347 wide becomes 0.35, and one 0.734 wide becomes 0.5.
        /// </summary>
        private void bSetupMdObjMinSize_Click(object sender, RoutedEventArgs e)
        {
            using (var regionSelector = new RegionSelector())
            {
                Rect initialRelativeRect = new Rect(0.5 - _chDef.MinObjWidth/2f, 0.5 - _chDef.MinObjHeight/2f,
                    _chDef.MinObjWidth, _chDef.MinObjHeight);
                regionSelector.Initialize(_chDef.Id, 640, 480, initialRelativeRect, _chDef.MainStreamRotationMode);
                DialogWindow dlg = new DialogWindow(this, EditorStrings.ObjectMinSizeSelectDialogTitle, regionSelector);
                dlg.ShowDialog();

                // DialogResult is a nullable bool, so a cancelled dialog and one closed without a
                // result both leave the sliders as they were.
                if (dlg.DialogResult == true)
                {
                    // Only the slider values are assigned here. No _chDef field is written
                    // directly by this handler.
                    SlMinMOwidth.Value = Math.Round(Math.Min(regionSelector.RelativeRect.Width, 0.5), 2);
                    SlMinMOheight.Value = Math.Round(Math.Min(regionSelector.RelativeRect.Height, 0.5), 2);

                }
            }
        }

        /// <summary>
        /// Follows the same flow as the motion object handler, but for the indexer minimum object
        /// size. It starts from MinIxObjWidth and MinIxObjHeight and caps the result at 0.5.
        /// </summary>
        private void bSetupIxObjMinSize_Click(object sender, RoutedEventArgs e)
        {
            using (var regionSelector = new RegionSelector())
            {
                Rect initialRelativeRect = new Rect(
                    0.5 - _chDef.MinIxObjWidth/2f, 
                    0.5 - _chDef.MinIxObjHeight/2f,
                    _chDef.MinIxObjWidth, 
                    _chDef.MinIxObjHeight
                );

                regionSelector.Initialize(_chDef.Id, 640, 480, initialRelativeRect, _chDef.MainStreamRotationMode);
                DialogWindow dlg = new DialogWindow(this, EditorStrings.ObjectMinSizeSelectDialogTitle, regionSelector);
                dlg.ShowDialog();
                if (dlg.DialogResult == true)
                {
                    SlMinIxObjWidth.Value = Math.Round(Math.Min(regionSelector.RelativeRect.Width, 0.5), 2);
                    SlMinIxObjHeight.Value = Math.Round(Math.Min(regionSelector.RelativeRect.Height, 0.5), 2);
                }
            }
        }

        /// <summary>
        /// Looks up the live camera channel for _chDef.Id on every read. It throws a
        /// GardalorException when the provider returns null, so callers never receive null.
        /// </summary>
        private RealTimeCameraChannel CurChannel
        {
            get
            {
                var rtCh = ConfiguratorMain.RtChannelsProvider.GetRealTimeCameraChannel(_chDef.Id);
                if (rtCh == null)
                    throw new GardalorException("CurChannel == null");
                return rtCh;
            }
        }

        /// <summary>
        /// For the indexer maximum size, each dimension is capped at 1 (the whole frame) instead of
        /// 0.5. After rounding, each dimension is raised to at least the matching minimum slider.
        /// Example: minimum width 0.3 and selected width 0.2 give 0.2, then Math.Max makes it 0.3.
        /// </summary>
        private void bSetupIxObjMaxSize_Click(object sender, RoutedEventArgs e)
        {
            using (var regionSelector = new RegionSelector())
            {
                Rect initialRelativeRect = new Rect(0.5 - _chDef.MaxIxObjWidth / 2f, 0.5 - _chDef.MaxIxObjHeight / 2f,
                    _chDef.MaxIxObjWidth, _chDef.MaxIxObjHeight);
                regionSelector.Initialize(_chDef.Id, 640, 480, initialRelativeRect, _chDef.MainStreamRotationMode);
                DialogWindow dlg = new DialogWindow(this, EditorStrings.ObjectMaxSizeSelectDialogTitle, regionSelector);
                dlg.ShowDialog();
                if (dlg.DialogResult == true)
                {
                    SlMaxIxObjWidth.Value = Math.Round(Math.Min(regionSelector.RelativeRect.Width, 1), 2);
                    SlMaxIxObjHeight.Value = Math.Round(Math.Min(regionSelector.RelativeRect.Height, 1), 2);

                    // массимал не меньше минимала
                    SlMaxIxObjWidth.Value = Math.Max(SlMinIxObjWidth.Value, SlMaxIxObjWidth.Value);
                    SlMaxIxObjHeight.Value = Math.Max(SlMaxIxObjHeight.Value, SlMinIxObjHeight.Value);
                }
            }
        }

        /// <summary>
        /// Enter within the connection settings runs the stream query as if the query button had
        /// been clicked.
        /// </summary>
        private void expConSettings_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                UIElement focusedElement = sender as UIElement;
                // Focus moves to the button first. A focused TextBox then loses focus, and in WPF
                // that pushes a Text binding that updates on LostFocus before the query reads the
                // settings.
                BStreamQuery.Focus();
                try
                {
                    bStreamQuery_Click(this, new RoutedEventArgs());
                }
                finally
                {
                    // Focus goes back to sender, which is the element the handler is attached to,
                    // even if the query throws. If sender is not a UIElement, this does nothing.
                    focusedElement?.Focus();
                }
            }
        }

        private void bMDtest_Click(object sender, RoutedEventArgs e)
        {
            // The test needs a configured channel; otherwise the user gets an info message and
            // nothing else happens.
            if(!_chDef.IsConfigured)
            {
                GUIcommon.ShowInfo(this, EditorStrings.ChannelIsNotConfiguredError);
                return;
            }

            // The fixed 4:3 ratio (about 1.333) matches the 640 by 480 size given to the region
            // selectors in this class.
            var aspectRatio = 640.0/480.0;
            var mdTest = new MDtest();
            StreamQuery();
            mdTest.Initialize(_chDef, aspectRatio, FrameDecodingService);
            try
            {
                var dlg = new DialogWindow(this, EditorStrings.MotionDetectorCheckTitle, mdTest);
                // The key handlers are attached to this dialog instance only, so they forward
                // keys to this mdTest's viewer just while this window is open.
                dlg.AddHandler(Keyboard.PreviewKeyDownEvent,
                    new KeyEventHandler((s, a) => { mdTest.RtViewer.OnKeyDown(s, a); }));
                dlg.AddHandler(Keyboard.PreviewKeyUpEvent,
                    new KeyEventHandler((s, a) => { mdTest.RtViewer.OnKeyUp(s, a); }));
                dlg.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                dlg.IsCancelButtonVisible = false;
                dlg.ShowDialog();
            }
            finally
            {
                // Dispose runs on the thread pool, so the UI thread is not held up after the
                // dialog closes. Its exceptions are caught and logged there, because an unhandled
                // exception on a pool thread ends the process.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        mdTest.Dispose();
                    }
                    catch (Exception ex)
                    {
                        ex.Log();
                    }
                });
            }
        }

        private void cbStreamFormats_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This combo box always stands for the main stream. A null event argument becomes a
            // null list, which leaves the format unchanged.
            OnSelectedStreamFormatChanged(e?.AddedItems, true);
        }

        /// <summary>
        /// Applies a newly selected format to the main or alternative stream and then tries to keep
        /// that stream's ONVIF resolution. It looks in the new format's encoder resolution map for
        /// a token that offers an equal resolution and is not the other stream's token. If none is
        /// found, the stream's ONVIF resolution and token are cleared and the camera's own
        /// resolution setting is used. The stream options panel is then rebound and the archive
        /// controls are updated.
        /// </summary>
        private void OnSelectedStreamFormatChanged([CanBeNull] IList addedItems, bool isMainStream)
        {
            if (_chDef == null)
            {
                return;
            }

            SubStreamParameters ssp = isMainStream ? _chDef.MainStreamSettings : _chDef.AlternativeStreamSettings;
            // With no added item the format stays as it was. The ONVIF and rebinding steps below
            // still run with the current format.
            if (addedItems != null && addedItems.Count > 0)
            {
                // Choosing a different format marks the channel as untested through
                // _chState.IsTestedMain.
                if (ssp.StreamFormat != (VideoStreamFormats) addedItems[0])
                {
                    _chState.IsTestedMain = false;
                }
                ssp.StreamFormat = (VideoStreamFormats) addedItems[0];
            }

            // streamResolution stays null when there are no ONVIF settings or no stored
            // resolution, and then the whole token search is skipped.
            var streamResolution = default(OnvifVideoSourceResolution);
            var onvifSettings = _chDef.OnvifSettings;
            if (onvifSettings != null)
            {
                streamResolution = isMainStream
                    ? _chDef.OnvifSettings.MainStreamResolution
                    : _chDef.OnvifSettings.AlternativeStreamResolution;
            }

            if (onvifSettings != null && streamResolution != null)
            {
                string token = null;
                var streamResolutiuonMap = default(Dictionary<string, List<OnvifVideoSourceResolution>>);
                // Any format other than H264, MJPG or MPEG4 leaves the map null. The token then
                // stays null, and the branch below clears the resolution.
                if (ssp.StreamFormat == VideoStreamFormats.H264)
                {
                    streamResolutiuonMap = _chDef.OnvifSettings.DeviceCaps.H264Configuration.VideoEncoderResolutionsMap;
                }
                else if (ssp.StreamFormat == VideoStreamFormats.MJPG)
                {
                    streamResolutiuonMap = _chDef.OnvifSettings.DeviceCaps.MjpegConfiguration.VideoEncoderResolutionsMap;
                }
                else if (ssp.StreamFormat == VideoStreamFormats.MPEG4)
                {
                    streamResolutiuonMap = _chDef.OnvifSettings.DeviceCaps.Mpeg4Configuration.VideoEncoderResolutionsMap;
                }

                string otherStreamResolutiuonToken = isMainStream
                    ? _chDef.OnvifSettings.AlternativeStreamResolutionToken
                    : _chDef.OnvifSettings.MainStreamResolutionToken;

                if (streamResolutiuonMap != null)
                {
                    // Takes the first key for which two things hold. Its list must contain an
                    // entry equal to the current resolution whose token differs from the other
                    // stream's token, and the key itself must differ from that token. When nothing
                    // matches, FirstOrDefault returns a default pair whose Key is null. Example:
                    // the main stream uses token A, and the requested resolution exists only under
                    // A; the alternative stream then falls back to the camera resolution setting.
                    token = streamResolutiuonMap.FirstOrDefault(pair =>
                            pair.Value.Any(s => IsStreamResolutionEquals(streamResolution, s)
                            && !(s.Token == otherStreamResolutiuonToken))
                            && !(pair.Key == otherStreamResolutiuonToken))
                        .Key;
                }

                // On no match both the resolution object and its token are nulled. On a match only
                // the token changes and the stored resolution object is kept.
                if (string.IsNullOrEmpty(token))
                {
                    if (isMainStream)
                    {
                        _chDef.OnvifSettings.MainStreamResolution = null;
                        _chDef.OnvifSettings.MainStreamResolutionToken = null;
                    }
                    else
                    {
                        _chDef.OnvifSettings.AlternativeStreamResolution = null;
                        _chDef.OnvifSettings.AlternativeStreamResolutionToken = null;
                    }
                    ssp.IsUsingCamResolutionSetting = true;
                }
                else
                {
                    if (isMainStream)
                    {
                        _chDef.OnvifSettings.MainStreamResolutionToken = token;
                    }
                    else
                    {
                        _chDef.OnvifSettings.AlternativeStreamResolutionToken = token;
                    }
                }
            }

            // The options panel may be null, so both rebinding calls below use the
            // null-conditional operator.
            var texBst = isMainStream ? _mainStreamOptions : _altStreamOptions;
            if (ssp.StreamFormat != VideoStreamFormats.UNKNOWN)
            {
                // The frame provider info is looked up first by device type and then by stream
                // format. Statistics and preview are reset before the panel is rebound to it.
                var mrpInfo = ConfiguratorMain.RtfrReferences[_chDef.DevTypeId][ssp.StreamFormat];

                ResetStatisticHolder();

                ClearPreview(false);

                texBst?.UpdateBindings(mrpInfo, ssp);

            }
            else
            {
                // An UNKNOWN format rebinds the panel with no provider info.
                texBst?.UpdateBindings(null, ssp);
            }

            // Runs on every path, including channels without ONVIF settings.
            ChangeArchiveAdvancedSettingsVisibility();
            SetArchiveThinningHelpButtonVisibility();
        }

        private void bCamHelp_Click(object sender, RoutedEventArgs e)
        {
            var title = EditorStrings.CameraHelpTitle;
            ShowRtfWindow(_cameraConnectionHelpPath, title);
        }

        /// <summary>
        /// Shows the file in a modal dialog only if it exists; a missing file does nothing.
        /// FileShare.ReadWrite lets the file open even while another handle has it open for
        /// writing. The stream stays open until the dialog closes because ShowDialog runs inside
        /// the using block. Errors are logged, not shown to the user.
        /// </summary>
        private void ShowRtfWindow(string path, string title)
        {
            if (File.Exists(path))
            {
                try
                {
                    using (Stream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        var wnd = new DialogWindow(this, title, new RtfInfo(stream));
                        wnd.Icon = Application.Current.MainWindow.Icon;
                        wnd.IsCancelButtonVisible = false;
                        wnd.ShowDialog();
                    }

                }
                catch (Exception exc)
                {
                    exc.Log();
                }
            }
        }

        private void bCamLog_Click(object sender, RoutedEventArgs e)
        {
            // Hiding and then showing the window brings up the log window whether or not it was
            // already open.
            _logWnd.Hide();
            _logWnd.Show();
        }

        private void bStop_Click(object sender, RoutedEventArgs e)
        {
            ClearPreview(true);
        }

        /// <summary>
        /// Toggling sound resets the statistics, stops the preview and tells the owner to refresh.
        /// </summary>
        private void chbIsSoundOn_Click(object sender, RoutedEventArgs e)
        {
            ResetStatisticHolder();
            ClearPreview(true);
            RefreshDelegate?.Invoke(this, new EventArgs());
        }

        private void soundSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Volume reaches the preview only while sound is on for the channel. The icon below is
            // updated in every case.
            if (_chDef != null)
            {
                if (_chDef.IsSoundOn)
                {
                    _channelMainPreview.VolumeSliderOnValueChanged(e.NewValue);
                }
            }
            // Icon thresholds: below 0.01 in absolute value is mute, up to 33 is low, up to 66 is
            // medium, and above that is high. Example: 50 shows the medium icon. A value below
            // -0.01 matches no branch and keeps the current icon.
            if(Math.Abs(e.NewValue) < 0.01)
            { 
                SoundImg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/sound_no.png"));
            }
            else if(e.NewValue > 0 && e.NewValue <= 33)
            {
                SoundImg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/sound_low.png"));

            }
            else if(e.NewValue > 33 && e.NewValue <= 66)
            {
                SoundImg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/sound_medium.png"));
            }
            else if(e.NewValue > 66)
            {
                SoundImg.Source = new BitmapImage(new Uri("pack://application:,,,/Images/sound_high.png"));
            }
        }

        private void chbCamMDenabled_Click(object sender, RoutedEventArgs e)
        {
            var checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                if (checkBox.IsChecked.HasValue)
                {
                    // Enabling the camera's built-in motion detection unchecks the analytics
                    // checkbox and shows an information balloon. Unchecking changes nothing else.
                    // The preview is cleared in both cases, and also when sender is not a
                    // CheckBox.
                    if (checkBox.IsChecked.Value) // if this mode enabled need disabled analytics
                    {
                        CbUseAnalystsPlugins.IsChecked = false;

                        BalloonTip.TryShow(this, 
                            ChbCamMDenabled,
                            EditorStrings.CameraBuiltInMotionDetectorWarning,
                            SystemIcons.Information, 
                            0, 
                            7000, 
                            CanShowImportantTooltips
                        );
                    }
                }
            }
            ClearPreview(true);
        }

        /// <summary>
        /// This handler and the next one set the two analysis flags as a pair, so exactly one of
        /// them is true after either radio button is checked.
        /// </summary>
        private void DetectFpsRB_Checked(object sender, RoutedEventArgs e)
        {
            _chDef.IsUseAnalyzeTemp = true;
            _chDef.IsUseOprimizedAnalyzeTemp = false;
        }

        private void DetectOptimizedRB_Checked(object sender, RoutedEventArgs e)
        {
            _chDef.IsUseAnalyzeTemp = false;
            _chDef.IsUseOprimizedAnalyzeTemp = true;
        }

        private void DetectOptimizedIFrameOnly_OnCheckedChanged(object sender, RoutedEventArgs e)
        {
            // The cast throws if sender is not a CheckBox. An indeterminate state returns early
            // and leaves UseOnlyIFrame unchanged.
            var chb = (CheckBox)sender;
            if (!chb.IsChecked.HasValue)
            {
                return;
            }
            _chDef.UseOnlyIFrame = chb.IsChecked.Value;
        }

        private void bChangeCameraSettings_Click(object sender, RoutedEventArgs e)
        {
            // Returns early when there is no channel or no device type.
            if(_chDef == null || _chDef.DevTypeId == Guid.Empty)
                return;
            var selectedItem = (ComboBoxItem) CbDevModelNames.SelectedItem;
            // The device type used here comes from the selected model item's Tag, not from
            // _chDef.DevTypeId.
            var devTypeId = (Guid) selectedItem.Tag;
            var deviceTypeInfo = ConfiguratorMain.DeviceTypeMap[devTypeId];

            // The third argument is true when the device type has the IntelliX_Coder capability
            // flag.
            var dlg = new CameraSettingsEditor(_resolutionsList, _deviceParametersMap,
                (deviceTypeInfo.Capabilities & DeviceCapabilities.IntelliX_Coder) != 0)
            {
                StreamTypes = CbStreamTypes.ItemsSource as ObservableCollection<string>
            };
            dlg.Owner = GUIcommon.FindActiveWindow();

            var res = dlg.ShowDialog();
            if (res.HasValue && res.Value)
            {
                ClearPreview(true);
                Application.Current.MainWindow.Cursor = Cursors.Wait;
                BChangeCameraSettings.IsEnabled = false;
                // The parameters are applied on a pool thread, with a wait cursor and the button
                // disabled until the work finishes.
                ThreadPool.QueueUserWorkItem(state =>
                {
                    try
                    {
                        var devParams = _chDef.ExtractConnectionParameters();
                        // A false result is turned into an exception, so a refusal and a thrown
                        // error both reach the same log and failure message.
                        if(!ConfiguratorMain.DeviceTypeMap[devTypeId].SetDeviceParameters(devParams, dlg.Result))
                            throw new Exception();

                        MessageBox.Show(
                            EditorStrings.CameraSettingsIsChanged,
                            EditorStrings.SettingsIsAppliedTitle,
                            MessageBoxButton.OK,
                            MessageBoxImage.Asterisk);
                    }
                    catch (Exception ex)
                    {
                        ex.Log();
                        MessageBox.Show(
                            EditorStrings.CameraSettingsChangeFailed,
                            EditorStrings.Error,
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                    }
                    finally
                    {
                        // The cursor and button belong to the UI thread, so they are restored
                        // through the dispatcher. Errors during that restore are swallowed.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            try
                            {
                                Application.Current.MainWindow.Cursor = Cursors.Arrow;
                                BChangeCameraSettings.IsEnabled = true;
                            }
                            catch (Exception)
                            {
                            }
                        }, SDKCommon.DefaultPluginDispatcherPriority);
                    }
                });
            }
        }

        private void cbInteractiveSearchEnabled_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_chDef != null)
            {
                // Unchecking interactive search also unchecks the indexer.
                CbIndexatorEnabled.IsChecked = false;
            }
        }

        private void chbIsPTZ_Click(object sender, RoutedEventArgs e)
        {
            ResetStatisticHolder();
            ClearPreview(true);
            RefreshDelegate?.Invoke(this, new EventArgs());
        }

        private void chbIsFaceDetectorEnabled_Click(object sender, RoutedEventArgs e)
        {
            RefreshDelegate?.Invoke(this, new EventArgs());
        }

        private void cbInteractiveSearchEnabled_Click(object sender, RoutedEventArgs e)
        {
            RefreshDelegate?.Invoke(this, new EventArgs());
        }

        private void passwordBox_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            if (_chDef != null)
            {
                // Runs after the binding writes to _chDef, so the stored password loses leading
                // and trailing whitespace. The same applies to the login below.
                _chDef.Password = _chDef.Password.Trim();
            }
        }

        private void loginTextBox_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            if (_chDef != null)
            {
                _chDef.Login = _chDef.Login.Trim();
            }
        }

        private void tbIp_SourceUpdated(object sender, System.Windows.Data.DataTransferEventArgs e)
        {
            if (_chDef != null)
            {
                _chDef.Ip = _chDef.Ip.Trim();
                _chDef.Ip = Regex.Replace(_chDef.Ip, @"^(\w+://)", String.Empty);
                RefreshDelegate?.Invoke(this, new EventArgs());
            }
        }

        // ReSharper disable once FlagArgument
        private void ShowImportantTooltips(bool? showDualstreamHint = false)
        {
            // Shows at most one balloon, and only after several checks pass. Warnings must not be
            // disabled, a channel must be loaded, tooltips must be allowed, the editor must be
            // visible, and the ancestor ChannelsConfigEditor must not be in a drag and drop.
            // Earlier balloons owned by this editor are removed before a new one is shown.
            if (_disableConfiguratorWarnings)
                return;

            try
            {
                if (_chDef == null)
                {
                    return;
                }

                if (!_allowShowImportantTooltips)
                    return;

                if (Visibility != Visibility.Visible)
                    return;

                var configEditor = this.FindAncestor<ChannelsConfigEditor>();
                if (configEditor != null && configEditor.IsDragDropStarted)
                    return;

                BalloonTip.RemoveOwnerTips(this);

                // Each balloon receives these two handlers. They look up the ancestor editor again
                // when they fire, forward to its lock or unlock method, and log any exception.
                var lockEvent = new RoutedEventHandler((object s, RoutedEventArgs ev) =>
                {
                    try
                    {
                        var editor = this.FindAncestor<ChannelsConfigEditor>();
                        editor?.ShowChangedStreamSettingsWarningLock();
                    }
                    catch (Exception exception)
                    {
                        exception.Log("fguibgfmbfgklkb");
                    }

                });

                var unlockEvent = new RoutedEventHandler((object s, RoutedEventArgs ev) =>
                {
                    try
                    {
                        var editor = this.FindAncestor<ChannelsConfigEditor>();
                        editor?.ShowChangedStreamSettingsWarningUnlock();
                    }
                    catch (Exception exception)
                    {
                        exception.Log("gttffgtfguibgfmbfgklkb");
                    }
                });

                // Priority order: an empty or loopback IP, then a missing brand, then a missing
                // model (each only while the connection expander is open). Next comes the format
                // hint while the data flow expander is open and showDualstreamHint is not false; a
                // null value counts as true. Example: an empty IP with no brand selected shows
                // only the IP tip.
                if (ExpConSettings != null
                    && ExpConSettings.IsExpanded && (TbIp != null && LIp != null) &&
                    (string.IsNullOrEmpty(TbIp.Text) || TbIp.Text.Trim() == "127.0.0.1"))
                {
                    BalloonTip.TryShow(this, LIp, EditorStrings.TooltipWarningIp, SystemIcons.Information, 500,
                        7000, CanShowImportantTooltips, lockEvent, unlockEvent);
                }
                else if (ExpConSettings != null
                         && ExpConSettings.IsExpanded && (CbDevBrandName != null && LDevBrandName != null) &&
                         CbDevBrandName.SelectedIndex < 0)
                {
                    BalloonTip.TryShow(this, LDevBrandName, EditorStrings.TooltipWarningBrandName, SystemIcons.Information, 500,
                        7000, CanShowImportantTooltips, lockEvent, unlockEvent);
                }
                else if (ExpConSettings != null 
                         && ExpConSettings.IsExpanded && (CbDevModelNames != null && LDevModelNames != null) &&
                         CbDevModelNames.SelectedIndex < 0)
                {
                    BalloonTip.TryShow(this, LDevModelNames, EditorStrings.TooltipWarningModelName, SystemIcons.Information, 500,
                        7000, CanShowImportantTooltips, lockEvent, unlockEvent);
                }
                else if (ExpDataFlowSettings != null && ExpDataFlowSettings.IsExpanded &&
                         showDualstreamHint != false)
                {
                    if (WpStreamTypeSettings.IsEnabled)
                    {
                        BalloonTip.TryShow(this, CbStreamFormats, EditorStrings.TooltipWarningCheckFormat,
                            SystemIcons.Information, 500, 7000, CanShowImportantTooltips, lockEvent, unlockEvent);
                    }
                    else
                    {
                        BalloonTip.TryShow(this, CbStreamFormats, EditorStrings.TooltipWarningCheckFormat,
                            SystemIcons.Information, 500, 7000, CanShowImportantTooltips, lockEvent, unlockEvent);
                    }
                }
                else
                {
                    // The analysis stream type warning is computed only when no earlier case
                    // applied. It is shown only if it is non-empty and the analysis expander is
                    // open.
                    var analyzingTooltip = ChannelAnalyseStreamTypeWarning();
                    if (!string.IsNullOrEmpty(analyzingTooltip) && ExpAnalyzeSetting != null &&
                        ExpAnalyzeSetting.IsExpanded)
                    {
                        BalloonTip.TryShow(this, CbAnalyseStreamTypes, analyzingTooltip,
                            SystemIcons.Information, 500, 7000, CanShowImportantTooltips, lockEvent, unlockEvent);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in choosing or showing a tip is logged and not rethrown.
                ex.Log("fvifdmmkfdkd");
            }

        }

        /// <summary>
        /// BalloonTip.TryShow receives this method as a callback. The balloon code can therefore
        /// check the same flag that gates ShowImportantTooltips.
        /// </summary>
        public bool CanShowImportantTooltips()
        {
            return _allowShowImportantTooltips;
        }
    }
}
