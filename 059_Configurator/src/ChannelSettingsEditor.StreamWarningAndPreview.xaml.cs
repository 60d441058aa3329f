/*
 * Runs the channel editor's stream-test flow: a balloon warning that asks the user to test the
 * stream, the live preview of the main and alternative streams with sound, the motion-detector
 * zone list, perspective defaults, and rebinding when the DataContext changes.
 * ShowChangedStreamSettingsWarning builds the balloon, and its buttons lead into
 * ConnectionSettingToolTipQueryStreamBtnClick. bStreamQuery_Click queues StreamQuery, which tears
 * down any old preview with ClearPreview and then calls StartPreview. StartPreview in turn runs
 * StartAltPreview, StartSoundPreview, the viewers' GoToChannel calls and the sound detector, in
 * that order. These members share _chDef, _chState, the two RtViewer fields, _forbidClear,
 * _soundStreamType and _deviceParametersMap. UserControl_DataContextChanged refills that shared
 * state on a deferred dispatcher call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.BalloonTips;
using Gardalor.GUI.Images;
using Gardalor.GUI.NetworkPortsSetup;
using Gardalor.GUI.NetworkPortsSetup.Model;
using Gardalor.IpDevices;
using Gardalor.IpDevices.Events;
using Gardalor.IpDevices.Logging;
using Gardalor.IpDevices.Registration;
using Gardalor.IpDevices.VideoStreams;
using Gardalor.RealTimeFrameProviding;
using Gardalor.RealTimeFrameProviding.Grabbers;
using Gardalor.RealTimeFrameProviding.Providers.RtSP;
using Configurator.Diagnostic.StatisticCollector;
using GUI;
using GUISDK;
using GUISDK.Helpers;
using Configurator.VideoViewerInitParams;
using BraroNex.Controls.ProgressBarWindow;
using BraroNex.Facades.Registration;
using Configurator.Diagnostic;
using Configurator.Helpers;
using FindExtension;

namespace Configurator
{
    /// <summary>
    /// Interaction logic for ChannelSettingsEditor.xaml
    /// </summary>
    internal partial class ChannelSettingsEditor
        : IDisposable
        , INetworkPortAvailabilityCheckerFactory
        , INetworkPortsDescriptionsProvider
        , IPingSenderFactory
    {
        /// <summary>
        /// Builds the warning inside ConnectionSettingToolTip and writes a stage code into
        /// BStreamQuery.Tag: -1 for wrong resolution, 0 for the dual-stream test, 1 for the
        /// main-stream test and 2 for the alt-stream test. While the balloon is open it disables
        /// MainStackPanel and locks the parent editor. If anything throws, it resets the warning
        /// state and calls the same handler the balloon's main button uses.
        /// </summary>
        public void ShowChangedStreamSettingsWarning()
        {
            try
            {
                // The opt-out flag is set by the checkbox built below, and returning here happens
                // before any UI changes, so the panel stays enabled.
                if (ShowChangedStreamSettingsWarningDontShowAgain)
                    return;

                _allowShowImportantTooltips = false;

                // Expands the connection and data-flow sections and collapses the other six
                // expanders.
                ExpConSettings.IsExpanded = true;
                ExpDataFlowSettings.IsExpanded = true;
                ExpRecArchiveSettings.IsExpanded = false;
                ExpAnalyzeSetting.IsExpanded = false;
                ExpTours.IsExpanded = false;
                ExpSheduler.IsExpanded = false;
                ExpEventProcessorsSettings.IsExpanded = false;
                ExpScenarySettings.IsExpanded = false;

                ConnectionSettingToolTip.SetIcon(System.Drawing.SystemIcons.Information);
                ConnectionSettingToolTip.SetIconSize(24, true);

                // Points the tooltip at BStreamQuery, whose Tag receives the stage code chosen
                // below.
                ConnectionSettingToolTip.Tag = BStreamQuery;

                // Removes content left from an earlier showing so that repeated calls do not stack
                // panels.
                ConnectionSettingToolTip.UserPanel.Children.Clear();
                var dockPanel = new DockPanel {HorizontalAlignment = HorizontalAlignment.Stretch};

                var tbWarning = new TextBlock
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    TextWrapping = TextWrapping.Wrap,
                    VerticalAlignment = VerticalAlignment.Top,
                    TextAlignment = TextAlignment.Left,
                    HorizontalAlignment = HorizontalAlignment.Left
                };
                // The resolution warning is chosen only when the alt resolution is larger than the
                // main one, showing it is allowed and it has not yet been shown; it takes priority
                // over every stream-test branch.
                var isTestResolution = _chState.IsAltResolutionBiggerThanMain && _chState.IsAltResolutionBiggerThanMainCanShow && !_chState.IsAltResolutionBiggerThanMainShowed;

                if (isTestResolution)
                {
                    BStreamQuery.Tag = -1;
                    tbWarning.Text = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningWrongResolution;
                }
                else if (!_chState.IsShowedWarning)
                {
                    BStreamQuery.Tag = 0;
                    tbWarning.Text = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningTestDualstream;
                }
                else if (!_chDef.UseAlternativeStream || (_chDef.UseAlternativeStream && !_chState.IsTestedMain))
                {
                    // Reached once the first warning has been shown. The main test is chosen when
                    // there is no alternative stream or the main stream is untested; with
                    // UseAlternativeStream true and IsTestedMain true, control falls to the alt
                    // test with Tag 2.
                    BStreamQuery.Tag = 1;
                    tbWarning.Text = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningTestMainStream;
                }
                else
                {
                    BStreamQuery.Tag = 2;
                    tbWarning.Text = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningTestAltStream;
                }

                DockPanel.SetDock(tbWarning, Dock.Top);
                dockPanel.Children.Add(tbWarning);

                // The browser link is added whenever IsShowedWarning is true, whichever message
                // was picked above.
                if (_chState.IsShowedWarning)
                {
                    try
                    {
                        var labelOpenProfile = new Label
                        {
                            VerticalAlignment = VerticalAlignment.Center,
                            HorizontalAlignment = HorizontalAlignment.Left,
                        };

                        var openProfileLink = new Hyperlink();

                        openProfileLink.Inlines.Add(Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningOpenInBrowserLink);
                        openProfileLink.NavigateUri = new Uri("http://" + _chDef.Ip);
                        openProfileLink.Click += (s, e) =>
                        {

                            // Reads the address back from the clicked Hyperlink instead of
                            // capturing _chDef, so the link opens what it displays.
                            var hl = e.Source as Hyperlink;
                            if (hl != null)
                            {
                                string navigateUri = hl.NavigateUri.ToString();
                                try
                                {
                                    // First starts iexplore.exe with the address; if that fails,
                                    // logs the error and passes the address alone to
                                    // Process.Start, letting the shell choose the handler; a
                                    // second failure is only logged.
                                    Process.Start("iexplore.exe", navigateUri);
                                }
                                catch (Exception ex)
                                {
                                    ex.PublishException();
                                    try
                                    {
                                        Process.Start(navigateUri);
                                    }
                                    catch (Exception ex1)
                                    {
                                        ex1.PublishException();
                                    }
                                }
                            }
                        };
                        labelOpenProfile.Content = openProfileLink;
                        DockPanel.SetDock(labelOpenProfile, Dock.Top);
                        dockPanel.Children.Add(labelOpenProfile);
                    }
                    catch (Exception ex)
                    {
                        ex.PublishException("didfjkkfgkdfkkdf");
                    }
                }

                var cbDontShowAgain = new CheckBox
                {
                    Content = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningDontShowAgaintCB,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    FontSize = 11,
                    Margin = new Thickness(0, 5, 0, 0),
                    ToolTip = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningDontShowAgaintTextDlg,
                };

                // Each toggle writes the opt-out property at once, so the next call's early return
                // reflects it even if no button is pressed.
                cbDontShowAgain.Checked += (s, a) =>
                {
                    try
                    {
                        ShowChangedStreamSettingsWarningDontShowAgain = true;
                    }
                    catch (Exception ex)
                    {
                        ex.PublishException("mkdfjutrutgfkk");
                    }
                };
                cbDontShowAgain.Unchecked += (s, a) =>
                {
                    try
                    {
                        ShowChangedStreamSettingsWarningDontShowAgain = false;
                    }
                    catch (Exception ex)
                    {
                        ex.PublishException("mkdfjutrutgfkk");
                    }
                };

                DockPanel.SetDock(cbDontShowAgain, Dock.Top);
                dockPanel.Children.Add(cbDontShowAgain);

                var spButtons = new StackPanel
                {
                    Margin = new Thickness(0, 5, 0, 0),
                    Orientation = Orientation.Horizontal,
                    HorizontalAlignment = HorizontalAlignment.Center
                };

                // IsDefault lets Enter click this button; it is kept in a field and runs the
                // stream-query handler.
                _connectionSettingTooltipBtn = new Button
                {
                    IsDefault = true,
                    Margin = new Thickness(6, 0, 6, 0),
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Padding = new Thickness(20, 2, 20, 2),
                    Cursor = Cursors.Hand
                };
                _connectionSettingTooltipBtn.Click += ConnectionSettingToolTipQueryStreamBtnClick;

                // In the resolution case the caption is the OK text; otherwise it is the test text
                // before the first warning and the frames-test text after it, each formatted with
                // 30 as its argument.
                _connectionSettingTooltipBtn.Content = !isTestResolution
                                                           ? string.Format(!_chState.IsShowedWarning
                                                                               ? Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningTestBtn
                                                                               : Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningTestFramesBtn,
                                                   30)
                                                           : string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningWrongResolutionOk, 30);
                spButtons.Children.Add(_connectionSettingTooltipBtn);

                // The resolution case gets no cancel button, so the main button is its only
                // action.
                if (!isTestResolution)
                {
                    _connectionSettingTooltipCancelBtn = new Button
                    {
                        Margin = new Thickness(6, 0, 6, 0),
                        HorizontalAlignment = HorizontalAlignment.Center,
                        Padding = new Thickness(20, 2, 20, 2),
                        ToolTip = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningCancelBtnWarningDlg
                    };
                    // Cancel resets the warning state first and then runs the same query handler
                    // as the main button.
                    _connectionSettingTooltipCancelBtn.Click += connectionSettingTooltipCancelBtn_Click;
                    _connectionSettingTooltipCancelBtn.Content = Localization.Strings.Configurator.ChannelSettingsEditor.TooltipWarningTestCancelFramesBtn;
                    spButtons.Children.Add(_connectionSettingTooltipCancelBtn);
                }

                DockPanel.SetDock(spButtons, Dock.Top);
                dockPanel.Children.Add(spButtons);

                ConnectionSettingToolTip.UserPanel.Children.Add(dockPanel);

                // Disables the editor content and, when a ChannelsConfigEditor ancestor exists,
                // asks it to lock as well; without one, the ?. skips the call.
                MainStackPanel.IsEnabled = false;
                this.FindAncestor<ChannelsConfigEditor>()
                    ?.ShowChangedStreamSettingsWarningLock();

                // Removes other balloons owned by this control so that only this one is shown.
                BalloonTip.RemoveOwnerTips(this);
                ConnectionSettingToolTip.ShowComponent(350);

                // Restarts the close timer and stores the restart time, in milliseconds since
                // system start, in its Tag.
                if (_closeTooltipTimer != null)
                {
                    _closeTooltipTimer.Stop();
                    _closeTooltipTimer.Tag = Environment.TickCount;
                    _closeTooltipTimer.Start();
                }

                // Leaves the toolbar in the idle state: Stop hidden and the query button shown.
                BStop.Visibility = Visibility.Collapsed;
                BStreamQuery.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                ex.PublishException("bfdfdgfdvfmfddfkmkd");
                // Fallback: on any failure, reset the warning state and go straight to the query
                // handler, as Cancel does.
                ShowChangedStreamWarningReset();
                ConnectionSettingToolTipQueryStreamBtnClick(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// Cancel button handler; it forwards its own sender and args to the query handler.
        /// </summary>
        private void connectionSettingTooltipCancelBtn_Click(object sender, RoutedEventArgs e)
        {
            ShowChangedStreamWarningReset();
            ConnectionSettingToolTipQueryStreamBtnClick(sender, e);
        }
        #region Implementation of INetworkPortCheckerLoggable
        /// <summary>
        /// Logging goes to the configurator's shared logger.
        /// </summary>
        public IMcLogger LoggerInstance => ConfiguratorMain.Logger;
        /// <summary>
        /// Returns the text unchanged, adding no prefix.
        /// </summary>
        public string GetFormattedLogStr(string info)
        {
            return info;
        }

        #endregion Implementation of INetworkPortCheckerLoggable

        /// <summary>
        /// Stops diagnostics and tears down both previews, the sound and the zone and perspective
        /// video. Passing false keeps the current _forbidClear value; if that value is true, the
        /// connection-type texts and frame queues survive the teardown.
        /// </summary>
        private void ClearPreview(bool isNeedForbidClearToFalse = true)
        {
            Diagnoster.Stop();
            if (isNeedForbidClearToFalse)
                _forbidClear = false;
            // Zero means no sound stream is chosen; StartSoundPreview picks one again.
            _soundStreamType = 0;
            ClearMainPreview();
            ClearAlternativePreview();
            // Unchecking raises Unchecked only if the box was checked, so the handler is also
            // called directly to make sure it runs every time.
            BTransmitSound.IsChecked = false;
            bTransmitSound_CheckedUnchecked(this, new RoutedEventArgs());
            // The visibility change is guarded on its own, so a failure there does not stop the
            // editors' video being stopped below.
            try
            {
                BStop.Visibility = Visibility.Collapsed;
                BStreamQuery.Visibility = Visibility.Visible;
            }
            catch (Exception ex)
            {
                ex.PublishException("flfvmdfkmdf");
            }
            ZoneEditor.StopVideo();
            PerspectiveEditor.StopVideo();
        }

        /// <summary>
        /// Clears the text and frame queue only when clearing is not forbidden. It then stops the
        /// motion and IO frame streams that StartPreview started, based on the channel's current
        /// flags, and disposes the viewer.
        /// </summary>
        private void ClearMainPreview()
        {
            if (!_forbidClear)
            {
                TbMainConType.Text = string.Empty;
                _singleMainFrameQueue.Clear();
            }

            if (_channelMainPreview != null)
            {
                if (_channelMainPreview.CurChannel?.ChDef?.IsCamMDEnabled ?? false)
                    _channelMainPreview.CurChannel.StopReceivingFrames(ChannelStreamTypes.MSSCameraMotion);
                if (_channelMainPreview.CurChannel?.ChDef?.IsIOProcessingOn ?? false)
                    _channelMainPreview.CurChannel.StopReceivingFrames(ChannelStreamTypes.CyphonometerMessages);
            }
            _channelMainPreview?.Dispose();
            // Detaches the viewer and collapses the main border so that it takes no space.
            BorderChannelMainPreview.Child = null;
            BorderChannelMainPreview.Visibility = Visibility.Collapsed;
            DetachSoundStream(ChannelStreamTypes.MainSound);
        }

        /// <summary>
        /// Same teardown for the alternative viewer, without frame-stream unsubscription.
        /// </summary>
        private void ClearAlternativePreview()
        {
            if (!_forbidClear)
            {
                TbAltConType.Text = string.Empty;
                _singleAltFrameQueue.Clear();
            }
            _channelAltPreview?.Dispose();
            BorderChannelAltPreview.Child = null;
            // Hidden rather than Collapsed, so the alternative border keeps its layout space.
            BorderChannelAltPreview.Visibility = Visibility.Hidden;
            DetachSoundStream(ChannelStreamTypes.AltSound);
        }

        /// <summary>
        /// Only MainSound and AltSound clear the sound detector, and only after its distributor was
        /// initialized; other values do nothing.
        /// </summary>
        private void DetachSoundStream(ChannelStreamTypes soundStreamTypes)
        {
            switch (soundStreamTypes)
            {
                case ChannelStreamTypes.MainSound:
                case ChannelStreamTypes.AltSound:
                    if (SoundDetectorEditor.DistributerInitialized)
                        SoundDetectorEditor.Clear();
                    break;
            }
        }

        /// <summary>
        /// Saves the cursor and shows a wait cursor; finally restores it on every path, including
        /// the early return and exceptions.
        /// </summary>
        private void StreamQuery()
        {
            var cursor = Cursor;
            try
            {
                Cursor = Cursors.Wait;
                // Without a SecChannel DataContext nothing is changed and the toolbar stays as it
                // was.
                if (!(DataContext is SecChannel ch)) return;

                // Tears down any earlier preview and clears the forbid flag, so old text and frame
                // queues are dropped.
                ClearPreview(true);

                Diagnoster.Clear();

                // The preview starts only for a known device type with a stream format set, either
                // on the main stream or on an enabled alternative stream. Otherwise the buttons
                // still switch to Stop with no preview running.
                if (ch.DevTypeId != Guid.Empty)
                {
                    if (ch.MainStreamSettings.StreamFormat != VideoStreamFormats.None ||
                        (ch.UseAlternativeStream && ch.AlternativeStreamSettings.StreamFormat != VideoStreamFormats.None))
                    {
                        StartPreview();

                        // Read after StartPreview has navigated the main viewer to the channel.
                        var service = _channelMainPreview.CurChannel.CameraService;
                        RaiseNetworkPortsDescriptionsChanged();
                        Diagnoster.Start();
                        BCamLog.IsEnabled = true;
                        if (service != null)
                        {
                            // Each event becomes a RawEvent, either directly or through
                            // RawEventConverter from an IpDeviceEvent, and goes to the diagnoster.
                            // An unauthorized-device error tears the preview down through
                            // Dispatcher.Invoke, which runs the clear on this control's thread
                            // whichever thread raised the event.
                            service.NewEvent += (s, a) =>
                                                {
                                                    var rawEvent = a.Event as RawEvent ??
                                                                   RawEventConverter.Convert(a.Event as IpDeviceEvent);
                                                    if (rawEvent != null)
                                                    {
                                                        Diagnoster.ProcessEvent(rawEvent);
                                                    }
                                                    if (rawEvent is DeviceUnauthorizedErrorEvent)
                                                    {
                                                        Dispatcher.Invoke(() =>
                                                        {
                                                            ClearPreview(true);
                                                        });
                                                    }
                                                };
                        }
                    }
                }
                try
                {
                    BStreamQuery.Visibility = Visibility.Collapsed;
                    BStop.Visibility = Visibility.Visible;
                }
                catch (Exception ex)
                {
                    ex.PublishException("flfvmdfkmdf");
                }
                // Clears the larger-alt-resolution flag once a query has run, so the resolution
                // branch of the warning is not picked until it is set again.
                if (_chState != null)
                {
                    _chState.IsAltResolutionBiggerThanMain = false;
                }
            }
            catch (Exception ex)
            {
                ex.PublishException("Ошибка при тестировании камеры");
            }
            finally
            {
                Cursor = cursor;
            }
        }

        /// <summary>
        /// Queues StreamQuery on the current dispatcher at the plugin priority instead of running
        /// it inside the click.
        /// </summary>
        private void bStreamQuery_Click(object sender, RoutedEventArgs e)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(StreamQuery),
                SDKCommon.DefaultPluginDispatcherPriority);
        }

        /// <summary>
        /// Stops diagnostics and closes the log window, then stops and drops both timers. It also
        /// unchecks sound, disposes the viewers and child editors, removes this control's balloons
        /// and detaches the checkbox handlers; the null checks skip checkboxes that do not exist.
        /// </summary>
        public void Dispose()
        {
            Diagnoster.Dispose();
            _logWnd.Close();
            _checkResolutionTimer?.Stop();
            _checkResolutionTimer = null;
            _closeTooltipTimer?.Stop();
            _closeTooltipTimer = null;
            BTransmitSound.IsChecked = false;
            _channelMainPreview?.Dispose();
            _channelAltPreview?.Dispose();
            ZoneEditor.Dispose();
            PerspectiveEditor.Dispose();
            SoundDetectorEditor.Dispose();
            BalloonTip.RemoveOwnerTips(this);
            _channelMainPreview?.Dispose();
            _channelAltPreview?.Dispose();
            if (CbDeviceArchiveSynchronization != null)
            {
                CbDeviceArchiveSynchronization.Checked -= CbDeviceArchiveSynchronizationChecked;
                CbDeviceArchiveSynchronization.Unchecked -= CbDeviceArchiveSynchronizationUnchecked;
            }

            if (CbSoundDetector != null)
            {
                CbSoundDetector.Checked -= CbSoundDetector_Checked;
            }

        }

        /// <summary>
        /// Names the zone with the count plus one, so with 2 zones the format gets 3. It adds the
        /// zone to the channel (only when the DataContext is a SecChannel) and to _zones, then
        /// selects it, which makes lbZones_SelectionChanged bind ZoneEditor to it.
        /// </summary>
        private void bAddMDZone_Click(object sender, RoutedEventArgs e)
        {
            var ch = DataContext as SecChannel;
            var zone = new MDZoneDef { Name = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.ZoneDefaultName, _zones.Count + 1) };
            ch?.AddZone(zone);
            _zones.Add(zone);
            LbZones.SelectedValue = zone;
        }

        /// <summary>
        /// Deleting is refused when only one zone remains or nothing is selected; after a delete
        /// the first zone is selected.
        /// </summary>
        private void bDelDMZone_Click(object sender, RoutedEventArgs e)
        {
            var ch = DataContext as SecChannel;
            var zone = LbZones.SelectedItem as MDZoneDef;
            if (_zones.Count > 1 && zone != null)
            {
                ch?.RemoveZone(zone);
                _zones.Remove(zone);
                LbZones.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Binds the editor only to a newly added MDZoneDef; a pure deselection leaves the editor
        /// as it is.
        /// </summary>
        private void lbZones_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0 && e.AddedItems[0] is MDZoneDef)
            {
                ZoneEditor.Visibility = Visibility.Visible;
                var au = (MDZoneDef)e.AddedItems[0];
                ZoneEditor.DataContext = au;
            }
        }

        /// <summary>
        /// Creates default perspective values only when none exist, so existing settings survive
        /// re-checking; the editor then edits that object.
        /// </summary>
        private void cbPespectiveEditor_Checked(object sender, RoutedEventArgs e)
        {
            if (_chDef != null)
            {
                if (_chDef.PerspectiveSettings == null)
                {
                    _chDef.PerspectiveSettings = new PerspectiveInitialiseSettings
                    {
                        X1 = 0.75,
                        Y1 = 0,
                        H1 = 0.25,
                        X2 = 0.25,
                        Y2 = 0.8333333333333334,
                        H2 = 0.16666666666666666,
                    };
                }

                PerspectiveEditor.Settings = _chDef.PerspectiveSettings;
            }
        }

        /// <summary>
        /// Unchecking discards the settings; checking again recreates the defaults.
        /// </summary>
        private void cbPespectiveEditor_UnChecked(object sender, RoutedEventArgs e)
        {
            if (_chDef != null)
            {
                _chDef.PerspectiveSettings = null;
            }
        }

        /// <summary>
        /// Rebuilds a map from stream type to (format to DeviceParameters) using every registered
        /// reference for the channel's device type. Element 0 of SupportedDeviceParameters goes to
        /// Main and element 1 to Alter, and None entries are skipped. For example, a reference with
        /// [X, None] adds only a Main entry.
        /// </summary>
        private void BuildDeviceParametersMap()
        {
            _deviceParametersMap.Clear();

            if (_chDef != null && _chDef.DevTypeId != Guid.Empty)
            {
                foreach (var refInfo in RegCacheProvider.GetRegCache().RtfrReferences[_chDef.DevTypeId].Values)
                {
                    var mediaStreamCapabilities = refInfo.Capabilities.SupportedDeviceParameters;
                    if (mediaStreamCapabilities != null && mediaStreamCapabilities.Length > 0)
                    {
                        Dictionary<VideoStreamFormats, DeviceParameters> formatToParameterMap;
                        // An inner map is created on first use for each stream type and reused for
                        // later references.
                        if (mediaStreamCapabilities[0] != DeviceParameters.None)
                        {
                            if (_deviceParametersMap.ContainsKey(StreamTypes.Main))
                                formatToParameterMap = _deviceParametersMap[StreamTypes.Main];
                            else
                            {
                                formatToParameterMap = new Dictionary<VideoStreamFormats, DeviceParameters>();
                                _deviceParametersMap.Add(StreamTypes.Main, formatToParameterMap);
                            }
                            formatToParameterMap.Add(refInfo.StreamFormat, mediaStreamCapabilities[0]);
                        }

                        if (mediaStreamCapabilities.Length > 1 && mediaStreamCapabilities[1] != DeviceParameters.None)
                        {
                            if (_deviceParametersMap.ContainsKey(StreamTypes.Alter))
                                formatToParameterMap = _deviceParametersMap[StreamTypes.Alter];
                            else
                            {
                                formatToParameterMap = new Dictionary<VideoStreamFormats, DeviceParameters>();
                                _deviceParametersMap.Add(StreamTypes.Alter, formatToParameterMap);
                            }
                            formatToParameterMap.Add(refInfo.StreamFormat, mediaStreamCapabilities[1]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every balloon owned by this control.
        /// </summary>
        public void ClearTips()
        {
            BalloonTip.RemoveOwnerTips(this);
        }

        /// <summary>
        /// Resets the old binding at once and then rebinds on a deferred dispatcher call, so _chDef
        /// stays null until that call runs. Each handler is removed before it is added, so
        /// rebinding the same channel does not subscribe twice.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _chDef = null;

            UsePing.IsChecked = false;
            Diagnoster.Clear();
            _logWnd.Hide();
            BCamLog.IsEnabled = false;

            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                if (e.NewValue != null)
                {
                    _chDef = (SecChannel)e.NewValue;
                    _chDef.InfoChanged -= OnChInfoChanged;
                    _chDef.InfoChanged += OnChInfoChanged;
                    _uri = !string.IsNullOrEmpty(_chDef.Ip) && _chDef.Port != 0 ? @"rtsp://" + _chDef.Ip + @":" + _chDef.Port : string.Empty;
                    ZoneEditor.DataContext = null;
                    // With motion detection on and no zones, one default zone numbered 1 is added,
                    // which keeps the one-zone minimum that bDelDMZone_Click relies on.
                    if (_chDef.IsCamMDEnabled && (_chDef.MotionDetectorZones == null || _chDef.MotionDetectorZones.Count == 0))
                        _chDef.AddZone(new MDZoneDef { Name = string.Format(Localization.Strings.Configurator.ChannelSettingsEditor.ZoneDefaultName, 1) });
                    // With motion detection off, _zones is a new empty collection not linked to
                    // the channel.
                    _zones = _chDef.IsCamMDEnabled ? _chDef.MotionDetectorZones : new AutoUpdateCollection<MDZoneDef>();

                    SecChannel.SecChannelState state;

                    // TryGetValue leaves _chState null when no state is stored for this channel
                    // id.
                    _chStates.TryGetValue(_chDef.Id, out state);

                    _chState = state;

                    Diagnoster.Clear();

                    _chDef.RecordingSettings.PropertyChanged -= _recArchiveSettings_PropertyChanged;
                    _chDef.RecordingSettings.PropertyChanged += _recArchiveSettings_PropertyChanged;

                    _chDef.ArchiveSynchronizator.PropertyChanged -= _archiveSynchronizator_PropertyChanged;
                    _chDef.ArchiveSynchronizator.PropertyChanged += _archiveSynchronizator_PropertyChanged;

                    BuildDeviceParametersMap();
                    // The map must be built before the check below that decides whether the
                    // alternative-stream properties are shown.
                    DeviceConfigEditor.UpdateDevice(_chDef.Id);

                    // The alternative-stream properties checkbox is shown only when some reference
                    // supplies Alter parameters.
                    if (_deviceParametersMap.Count > 0 && _deviceParametersMap.ContainsKey(StreamTypes.Alter))
                        CbAlterntiveStreamPropertiesViewlable.Visibility = Visibility.Visible;
                    else
                        CbAlterntiveStreamPropertiesViewlable.Visibility = Visibility.Collapsed;
                }
            }), SDKCommon.DefaultPluginDispatcherPriority);
        }

        /// <summary>
        /// Creates the main viewer and, if the alt stream is checked, the alt viewer; it then sets
        /// up sound before either viewer navigates to the channel. After navigation it starts the
        /// sound detector, the command processor, the motion and IO frame streams and the editors'
        /// video. Channel flags come from the DataContext, while ids and rotation come from _chDef.
        /// </summary>
        private void StartPreview()
        {
            var ch = DataContext as SecChannel;

            if (ch == null)
                return;

            _mainConfiguratorRtViewerInitParams = new MainConfiguratorRtViewerInitParams(ConfiguratorMain.ChannelsConfigReader, _chDef.MainStreamRotationMode);
            VideoViewerInitParamsDependencyInjector.Instance.InjectDependencies(_mainConfiguratorRtViewerInitParams);

            _channelMainPreview = new RtViewer { Height = 169, Width = 300 };
            _channelMainPreview.Initialize(_mainConfiguratorRtViewerInitParams);

            // Setting null first detaches whatever viewer the border held before the new one is
            // placed.
            BorderChannelMainPreview.Child = null;
            BorderChannelMainPreview.Child = _channelMainPreview;

            BorderChannelMainPreview.Visibility = Visibility.Visible;

            // The alt viewer must exist before StartSoundPreview, which may reinitialize it for
            // alternative-stream sound.
            if (ChbUseAltStream.IsChecked == true)
            {
                StartAltPreview();
            }

            if (ch.IsSoundOn)
            {
                StartSoundPreview(ch);
            }

            _channelMainPreview.GoToChannel(_chDef.Id);
            if (ChbUseAltStream.IsChecked == true)
            {
                _channelAltPreview.GoToChannel(_chDef.Id);
            }

            if (ch.IsSoundOn)
            {
                StartSoundDetector(ch);
            }

            // The command processor is attached before the motion and IO frame streams are
            // started.
            _channelMainPreview.CurChannel.CommandProcessor = new ServerCommandProcessor(_channelMainPreview.CurChannel);
            if (ch.IsCamMDEnabled)
                _channelMainPreview.CurChannel.StartReceivingFrames(ChannelStreamTypes.MSSCameraMotion);
            if (ch.IsIOProcessingOn)
                _channelMainPreview.CurChannel.StartReceivingFrames(ChannelStreamTypes.CyphonometerMessages);
            PerspectiveEditor.StartVideo(_chDef);
            ZoneEditor.StartVideo(_chDef);
        }

        /// <summary>
        /// Chooses the stream that carries sound. Main is chosen when its registered capabilities
        /// include MainSound; otherwise the alternative stream is chosen when it is checked and its
        /// capabilities include AltSound. The chosen viewer is reinitialized with the sound flag
        /// and given the channel's enabled state and volume. For example, if the main format lacks
        /// MainSound and the alt format has AltSound, _soundStreamType becomes AltSound.
        /// </summary>
        private void StartSoundPreview(SecChannel ch)
        {
            _soundStreamType = 0;

            SubStreamParameters setup = null;
            MediaStream_RegInfo refInfo =
                RegCacheProvider.GetRegCache().RtfrReferences[ch.DevTypeId][ch.MainStreamSettings.StreamFormat];
            // The capability test is a bitwise AND against the flag, so any nonzero result means
            // the format supports that sound type.
            if ((refInfo.Capabilities.SupportedStreamTypes & ChannelStreamTypes.MainSound) != 0)
            {
                setup = ch.MainStreamSettings;
                _soundStreamType = ChannelStreamTypes.MainSound;
            }
            else
                if (ChbUseAltStream.IsChecked == true)
                {
                    refInfo = RegCacheProvider.GetRegCache().RtfrReferences[ch.DevTypeId][ch.AlternativeStreamSettings.StreamFormat];
                    if ((refInfo.Capabilities.SupportedStreamTypes & ChannelStreamTypes.AltSound) != 0)
                    {
                        setup = ch.AlternativeStreamSettings;
                        _soundStreamType = ChannelStreamTypes.AltSound;
                    }
                }

            // If neither stream qualifies, setup stays null, _soundStreamType stays 0 and no
            // viewer changes.
            if (setup != null && _soundStreamType == ChannelStreamTypes.MainSound)
            {
                _mainConfiguratorRtViewerInitParams.SetHasMainSoundStream(true);
                _channelMainPreview.Initialize(_mainConfiguratorRtViewerInitParams);

                _channelMainPreview.ApplyState(new VideoViewerState
                {
                    Config = new GridCellConfig
                    {
                        ChannelConfig = new GUIChannelConfig
                        {
                            SoundPlayer = new SoundPlayerConfig
                            {
                                IsEnabled = ch.IsSoundOn,
                                Volume = ch.SoundVolume
                            }
                        }
                    }
                });
                TbMainConType.Text = refInfo.ConnectionType.GetDescription();
            }
            else if (setup != null && _soundStreamType == ChannelStreamTypes.AltSound)
            {
                _altConfiguratorRtViewerInitParams.SetHasAltSoundStream(true);
                _channelAltPreview.Initialize(_altConfiguratorRtViewerInitParams);
                _channelAltPreview.ApplyState(new VideoViewerState
                {
                    Config = new GridCellConfig
                    {
                        ChannelConfig = new GUIChannelConfig
                        {
                            SoundPlayer = new SoundPlayerConfig
                            {
                                IsEnabled = ch.IsSoundOn,
                                Volume = ch.SoundVolume
                            }
                        }
                    }
                });
                TbMainConType.Text = refInfo.ConnectionType.GetDescription();
            }
        }

        /// <summary>
        /// Builds the alternative viewer with the alt rotation mode and places it in its border
        /// without navigating; StartPreview navigates it after sound setup.
        /// </summary>
        private void StartAltPreview()
        {
            _altConfiguratorRtViewerInitParams = new AltConfiguratorRtViewerInitParams(ConfiguratorMain.ChannelsConfigReader, _chDef.AltStreamRotationMode);
            VideoViewerInitParamsDependencyInjector.Instance.InjectDependencies(_altConfiguratorRtViewerInitParams);

            // Both preview viewers use the same fixed 300 by 169 size.
            _channelAltPreview = new RtViewer { Height = 169, Width = 300 };
            _channelAltPreview.Initialize(_altConfiguratorRtViewerInitParams);

            BorderChannelAltPreview.Child = null;
            BorderChannelAltPreview.Child = _channelAltPreview;

            BorderChannelAltPreview.Visibility = Visibility.Visible;
        }
    }
}
