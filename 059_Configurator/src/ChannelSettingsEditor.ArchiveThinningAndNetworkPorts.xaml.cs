/*
 * Handles the channel settings editor's UI events and supplies its network-port and ping services,
 * all working on the shared channel definition `_chDef`. The handlers cover the sound transmission
 * test, archive stream type and thinning depths, panoramic mode, device archive synchronization
 * and help for unsupported cameras. Most handlers return early or do nothing when `_chDef` is
 * null, and several then refresh control visibility or bindings so the form matches the
 * definition. Port descriptions combine the device type's descriptors with the channel's stored
 * external ports, plus an RTSP or HTTP entry built from AddressPoint. Turning thinning on or off
 * moves depth values between the min/max editors and the two layer editors.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.NetworkPortsSetup;
using Gardalor.GUI.NetworkPortsSetup.Model;
using Gardalor.GUI.Sound;
using Gardalor.IpDevices.Box.RGL;
using Gardalor.IpDevices.NetworkPorts;
using Gardalor.IpDevices.Registration;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Util;
using Configurator.CamDiscovery.DiscoveryProcessing;
using Configurator.Diagnostic.StatisticCollector;
using GUI;
using Localization.Strings.Configurator;
using PanoramicMode = Gardalor.RealTimeFrameProviding.PanoramicMode;
using ChannelSettingsEditorStrings = Localization.Strings.Configurator.ChannelSettingsEditor;
using GeneralEditorStrings = Localization.Strings.Configurator.GeneralEditor;

namespace Configurator
{
    internal partial class ChannelSettingsEditor : INotifyPropertyChanged, INetworkPortAvailabilityCheckerFactory, INetworkPortsDescriptionsProvider, IPingSenderFactory
    {
        /// <summary>
        /// The test runs only when a channel exists, the toggle is checked and the channel is
        /// configured; every other case goes to the stop branch. Sound starts only if the
        /// transmitter was built and reinitialized without an exception.
        /// </summary>
        private void bTransmitSound_CheckedUnchecked(object sender, RoutedEventArgs e)
        {
            var needToTestSoundTransmit = _chDef != null && BTransmitSound.IsChecked == true && _chDef.IsConfigured;
            if (needToTestSoundTransmit)
            {
                try
                {
                    // The transmitter is created and reinitialized inside the wait dialog's
                    // callback while the dialog runs. The callback's null return carries no
                    // result.
                    using (var waitDialog = new WaitDialog(
                        this,
                        ChannelSettingsEditorStrings.SoundCodecDetecting,
                        host =>
                        {
                            // Each successful check builds a new transmitter and replaces the one
                            // held in the field.
                            _outputSoundTransmitter = OutputSoundTransmitter.CreateOutputSoundTransmitter(
                                _chDef.Id,
                                FrameDecodingService,
                                ConfiguratorMain.ChannelsConfigReader.ServerForChannelResolver,
                                ConfiguratorMain.RtChannelsProvider);
                            // The main preview's current channel is passed when a main preview
                            // exists; otherwise null is passed.
                            _outputSoundTransmitter.Reintialize(_chDef, _channelMainPreview?.CurChannel);
                            return null;
                        },
                        false))
                    {
                        waitDialog.Run();
                    }
                }
                catch (Exception ex)
                {
                    // On failure the toggle is reset and the method returns, so StartTransmitSound
                    // is never called on a transmitter that failed to initialize.
                    ex.LogException("Ошибка при определении кодека для передачи звука");
                    BTransmitSound.IsChecked = false;
                    return;
                }

                // This is reached only after waitDialog.Run returned without throwing.
                _outputSoundTransmitter.StartTransmitSound();
                BTransmitSoundCaption.Text = ChannelSettingsEditorStrings.Talk;
                AiSoundWave.IsWorking = true;
            }
            else
            {
                // The null-conditional call is needed because this branch also runs when no
                // transmitter was ever created, for example on an unconfigured channel.
                AiSoundWave.IsWorking = false;
                _outputSoundTransmitter?.StopTransmitSound();
                BTransmitSoundCaption.Text = ChannelSettingsEditorStrings.SoundTransmitTest;
            }
        }

        /// <summary>
        /// Index 0 means MJPEG and any other index means H264. Choosing MJPEG also sets
        /// AllowChangeArchiveStream to false.
        /// </summary>
        private void cbArchiveStreamTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_chDef != null)
            {
                var isMjpegArchiveSelected = CbArchiveStreamTypes.SelectedIndex == 0;
                _chDef.ArchiveStreamType = isMjpegArchiveSelected ? StreamTypes.MJPEG : StreamTypes.H264;

                if (isMjpegArchiveSelected)
                {
                    _chDef.AllowChangeArchiveStream = false;
                    // UpdateTarget makes the bound checkbox re-read the source, so it shows the
                    // forced false value.
                    AllowChangeArchiveStreamCheckBox.GetBindingExpression(ToggleButton.IsCheckedProperty).UpdateTarget();
                }
            }

            // Both visibility refreshes run even without a channel, which collapses the FPS boxes
            // and the H264 help button.
            ChangeArchiveAdvancedSettingsVisibility();
            SetArchiveThinningHelpButtonVisibility();
        }

        private void SetArchiveThinningHelpButtonVisibility()
        {
            if (_chDef == null)
            {
                ArchiveThinningH264HelpButton.Visibility = Visibility.Collapsed;
                return;
            }

            // The help button shows only for a non-MJPEG archive stream.
            ArchiveThinningH264HelpButton.Visibility = _chDef.IsArchivingStreamMjpeg() ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// Two different MJPEG tests are used here. The AllowChangeArchiveStream checkbox follows
        /// the combo index, while the FPS boxes follow _chDef.IsArchivingStreamMjpeg(). Exactly one
        /// FPS box is visible when a channel exists. With no channel, the checkbox's visibility is
        /// left as it was.
        /// </summary>
        private void ChangeArchiveAdvancedSettingsVisibility()
        {
            if (_chDef == null)
            {
                FilterFpsH264TextBox.Visibility = Visibility.Collapsed;
                FilterFpsMjpegTextBox.Visibility = Visibility.Collapsed;
                return;
            }

            var isMjpegArchiveSelected = CbArchiveStreamTypes.SelectedIndex == 0;

            AllowChangeArchiveStreamCheckBox.Visibility = isMjpegArchiveSelected ? Visibility.Collapsed : Visibility.Visible;

            if (_chDef.IsArchivingStreamMjpeg())
            {
                FilterFpsMjpegTextBox.Visibility = Visibility.Visible;
                FilterFpsH264TextBox.Visibility = Visibility.Collapsed;
            }
            else
            {
                FilterFpsH264TextBox.Visibility = Visibility.Visible;
                FilterFpsMjpegTextBox.Visibility = Visibility.Collapsed;
            }
        }

        private void bOpenInBrowser_Click(object sender, RoutedEventArgs e)
        {
            var url = $"http://{_chDef.Ip}";

            try
            {
                // A specific browser executable is tried first. Any failure is logged and the bare
                // URL is started instead, and a second failure is only logged.
                Process.Start("iexplore.exe", url);
            }
            catch (Exception ex)
            {
                ex.LogException();

                try
                {
                    Process.Start(url);
                }
                catch (Exception ex2)
                {
                    ex2.LogException();
                }
            }
        }


        private void cbCameraPosition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo index is used to pick an entry in _camPositions, and that entry's Cps
            // value is stored as an int. Index -1, meaning no selection, is skipped.
            if (_chDef != null && CbCameraPositions.SelectedIndex >= 0)
            {
                _chDef.CameraPositionIndex = (int) _camPositions[CbCameraPositions.SelectedIndex].Cps;
            }
        }

        /// <summary>
        /// The selected ComboBoxItem's Tag holds a PanoramicMode instance, and that same object is
        /// assigned to the channel. For area-number modes, the area TextBox is bound two-way to
        /// that object's AreaNumber.
        /// </summary>
        private void cbPanoramaMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                var panoramicMode = (PanoramicMode) ((ComboBoxItem) e.AddedItems[0]).Tag;
                // _chDef is not null-checked on this path.
                _chDef.PanoramicMode = panoramicMode;

                if (panoramicMode is PanoramicModeAreaNumber)
                {
                    SpAreaNum.IsEnabled = true;
                    var areaNumberBinding = new Binding {Source = panoramicMode, Mode = BindingMode.TwoWay, Path = new PropertyPath("AreaNumber")};
                    TbAreaNum.SetBinding(TextBox.TextProperty, areaNumberBinding);
                }
                else
                {
                    SpAreaNum.IsEnabled = false;
                    // The binding is cleared before "1" is written, so the reset text goes only
                    // into the TextBox and not back into the previously bound mode object.
                    BindingOperations.ClearBinding(TbAreaNum, TextBox.TextProperty);
                    TbAreaNum.Text = 1.ToString(CultureInfo.InvariantCulture);
                }
            }
            else
            {
                // An empty selection, such as index -1 set by the Unchecked handler, gets the same
                // disabled and reset state as a mode without area numbers.
                SpAreaNum.IsEnabled = false;
                BindingOperations.ClearBinding(TbAreaNum, TextBox.TextProperty);
                TbAreaNum.Text = 1.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// When mode switching is supported and no mode exists yet, selecting index 0 raises the
        /// panorama combo's SelectionChanged, and that handler assigns the mode and sets up the
        /// area binding. Otherwise an area-number mode with area 1 is created if none exists, and
        /// the TextBox is bound directly to the mode's AreaNumber.
        /// </summary>
        private void cbPanoramicCamera_Checked(object sender, RoutedEventArgs e)
        {
            if (_panoramicModeChangeSupports)
            {
                if (_chDef.PanoramicMode == null)
                {
                    CbPanoramaMode.SelectedIndex = 0;
                }
            }
            else
            {
                if (_chDef.PanoramicMode == null)
                {
                    // The default area number is 1, the same value the reset paths write into the
                    // TextBox.
                    var panoramicModeAreaNumber = new PanoramicModeAreaNumber(1);
                    _chDef.PanoramicMode = panoramicModeAreaNumber;
                }

                SpAreaNum.IsEnabled = true;
                var areaNumberBinding = new Binding {Source = _chDef.PanoramicMode, Mode = BindingMode.TwoWay, Path = new PropertyPath("AreaNumber")};
                BindingOperations.ClearBinding(TbAreaNum, TextBox.TextProperty);
                TbAreaNum.SetBinding(TextBox.TextProperty, areaNumberBinding);
            }
        }

        private void cbPanoramicCamera_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_chDef != null)
            {
                // The mode is cleared before the UI is reset. With switching supported, index -1
                // makes the combo handler disable the area panel; otherwise the panel is disabled
                // here.
                _chDef.PanoramicMode = null;
                BindingOperations.ClearBinding(TbAreaNum, TextBox.TextProperty);
                TbAreaNum.Text = 1.ToString(CultureInfo.InvariantCulture);
                if (_panoramicModeChangeSupports)
                {
                    CbPanoramaMode.SelectedIndex = -1;
                }
                else
                {
                    SpAreaNum.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Builds a modal window that hosts the washer editor, initialized from the channel's
        /// WasherParameters. The window is 640 wide, sizes its height to the content, cannot be
        /// resized and is owned by the active window. The main window's title is copied only when a
        /// main window exists.
        /// </summary>
        private void bAdjustWasher_Click(object sender, RoutedEventArgs e)
        {
            var adjustWasherParametersUc = new AdjustWasherParameters();
            adjustWasherParametersUc.Initialize(_chDef.WasherParameters);

            var selectActionTemplate = new SelectActionTemplate
            {
                Title = ChannelSettingsEditorStrings.Washer,
                SubTitle = ChannelSettingsEditorStrings.WasherParametersAdjust,
                TemplateContent = adjustWasherParametersUc
            };

            var wnd = new Window();

            if (Application.Current != null && Application.Current.MainWindow != null)
            {
                wnd.Title = Application.Current.MainWindow.Title;
            }

            wnd.Width = 640;
            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            wnd.SizeToContent = SizeToContent.Height;
            wnd.ResizeMode = ResizeMode.NoResize;
            wnd.Content = selectActionTemplate;
            wnd.Owner = GUIcommon.FindActiveWindow();
            wnd.ShowDialog();
        }

        private void CbSoundDetector_Checked(object sender, RoutedEventArgs e)
        {
            if (_chDef != null)
            {
                // The editor receives the channel's own settings object, and the detector starts
                // only when sound is on for the channel.
                SoundDetectorEditor.Settings = _chDef.SoundDetectorSettings;
                if (_chDef.IsSoundOn)
                {
                    StartSoundDetector(_chDef);
                }
            }
        }

        private void CbDeviceArchiveSynchronizationChecked(object sender, RoutedEventArgs e)
        {
            // While device archive synchronization is on, the "only registrator channel" checkbox
            // is locked. This applies only to channels that use the device archive.
            if (_chDef != null && _chDef.IsUseDeviceArchive)
                CbIsOnlyRegistratorChannel.IsEnabled = false;
        }

        private void CbDeviceArchiveSynchronizationUnchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking re-enables that checkbox. For device types whose capabilities rule out
            // reading the device archive while the channel is archiving, the user is asked to
            // confirm.
            if (_chDef != null && _chDef.IsUseDeviceArchive)
            {
                CbIsOnlyRegistratorChannel.IsEnabled = true;

                var caps = RegistrationManager.DevTypes[_chDef.DevTypeId].Capabilities;

                if (caps.HasFlag(DevType_Capabilities.DeviceArchiveNotAllowConcurrentAccessForReadingAndChannelArchiving))
                {
                    // The prompt appears only when a CheckBox raised the event, not when this
                    // handler is called with another sender.
                    if (sender is CheckBox)
                    {
                        // If the user confirms, ConfirmDlg returns true and synchronization stays
                        // unchecked. If the user declines, the checkbox is checked again.
                        CbDeviceArchiveSynchronization.IsChecked = !GUIcommon.ConfirmDlg(this, ChannelSettingsEditorStrings.SDArchiveConcurrentAccessWarning);
                    }
                }
            }
        }

        private void TbIp_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (_chDef == null)
            {
                return;
            }

            var senderTextBox = sender as TextBox;
            if (senderTextBox == null)
            {
                return;
            }

            var devAddr = Regex.Replace((senderTextBox).Text.Trim(), @"^(\w+://)", string.Empty);
            var result = IPAddressHelper.IsIpv6Address(devAddr);
            CheckBoxIsIpv6Enabled.IsChecked = result;

            // A changed address makes the decoded-frame statistics and the preview stale, so both
            // are reset.
            ResetStatisticHolder();
            ClearPreview(true);
        }

        private void OnArchiveThinningSettingsFocusLost(object sender, RoutedEventArgs e)
        {
            // Whichever thinning field lost focus is passed as sender to both helpers. Depth
            // normalization runs before FPS normalization.
            NormalizingArchiveThinningSettingsHelper.NormalizeArchiveThinningDeepnessSettings(
                sender,
                MinDeepnessEditor,
                MaxDeepnessEditor,
                ArchiveThinningLayerSettingsEditor1,
                ArchiveThinningLayerSettingsEditor2);

            NormalizingArchiveThinningSettingsHelper.NormalizeArchiveThinningFpsSettings(
                sender,
                ArchiveThinningLayerSettingsEditor1,
                ArchiveThinningLayerSettingsEditor2);
        }

        private void CbUsePingClick(object sender, RoutedEventArgs e)
        {
            ClearPreview(true);
            // An indeterminate (null) checkbox state leaves UsePing unchanged, but the preview is
            // still cleared.
            if (UsePing.IsChecked != null)
            {
                Diagnoster.StatisticViewModel.UsePing = (bool) UsePing.IsChecked;
            }
        }

        IPingSender IPingSenderFactory.GetPingSender()
        {
            // Both the ping target and the port checker use the address part of AddressPoint. The
            // whole AddressPoint is passed as the fallback value.
            var addr = UrlHelper.GetAddrPointPart(_chDef.AddressPoint, AddrPointPart.Address, _chDef.AddressPoint);
            return new PingSender(addr);
        }

        public INetworkPortAvailabilityChecker Create()
        {
            var addr = UrlHelper.GetAddrPointPart(_chDef.AddressPoint, AddrPointPart.Address, _chDef.AddressPoint);

            // The checker also receives the channel's IPv6 flag, which TbIp_OnTextChanged keeps in
            // step with the typed address.
            return new NetworkPortAvailableChecker(addr, _chDef.IsIpv6Enabled);
        }

        /// <summary>
        /// Returns an empty list when there is no channel. Each descriptor of the channel's device
        /// type is paired with the stored port info under its PortKey, or with none if nothing is
        /// stored. A KeyNotFoundException returns the list built so far and skips the RTSP and HTTP
        /// additions. Null descriptors add nothing, but processing continues.
        /// </summary>
        private IEnumerable<NetworkPortDescription> ConstructPortsDesciptions(bool addHttpPortDescription = false)
        {
            var portDescriptions = new List<NetworkPortDescription>();

            if (_chDef == null)
            {
                return portDescriptions;
            }

            var connectionSettings = _chDef.ExternalNetworkPorts;

            try
            {
                var descriptors = RegistrationManager.DevTypes[_chDef.DevTypeId].ExternalNetworkPortDescriptors;

                if (descriptors != null)
                {
                    foreach (var externalNetworkPortDescriptor in descriptors)
                    {
                        if (connectionSettings.ContainsKey(externalNetworkPortDescriptor.PortKey))
                        {
                            portDescriptions.Add(new NetworkPortDescription(externalNetworkPortDescriptor, connectionSettings[externalNetworkPortDescriptor.PortKey]));
                        }
                        else
                        {
                            portDescriptions.Add(new NetworkPortDescription(externalNetworkPortDescriptor));
                        }
                    }
                }
            }
            catch (KeyNotFoundException)
            {
                return portDescriptions;
            }

            // Only this device type gets the RTSP entry, and the HTTP branch below excludes it, so
            // at most one of the two entries is added.
            if (_chDef.DevTypeId == RGL.RGL_Cam_TYPEID)
            {
                // The RTSP port is read from AddressPoint, with 554 as the default. A port of 8554
                // gives info (8554, true), and no port gives (554, false). A non-numeric port
                // falls back to 554.
                int rtspPortNum;
                if (!int.TryParse(UrlHelper.GetAddrPointPart(_chDef.AddressPoint, AddrPointPart.Port, 554.ToString()), out rtspPortNum))
                {
                    rtspPortNum = 554;
                }
                var rtspPortDescriptor = new ExternalNetworkPortDescriptor(554, 554, "RtspPortName", "RtspPortComment", NetworkPortType.Tcp, ProtocolType.Tcp);
                var rtspPortInfo = new ExternalNetworkPortInfo(rtspPortNum, rtspPortNum != 554);
                var rtspPortDescription = new NetworkPortDescription(rtspPortDescriptor, rtspPortInfo);
                portDescriptions.Add(rtspPortDescription);
            }

            // HTTP works like RTSP but with 80. A port part of 8080 gives (8080, true), no port
            // part gives the default "80" and so (80, false), and a non-numeric port falls back to
            // 80.
            if (addHttpPortDescription && _chDef.DevTypeId != RGL.RGL_Cam_TYPEID)
            {
                int httpPortNum;
                if (!int.TryParse(UrlHelper.GetAddrPointPart(_chDef.AddressPoint, AddrPointPart.Port, 80.ToString()), out httpPortNum))
                {
                    httpPortNum = 80;
                }
                var httpPortDescriptor = new ExternalNetworkPortDescriptor(80, 80, "HttpPortName", "HttpPortComment", NetworkPortType.Tcp, ProtocolType.Tcp);
                var httpPortInfo = new ExternalNetworkPortInfo(httpPortNum, httpPortNum != 80);
                var httpPortDescription = new NetworkPortDescription(httpPortDescriptor, httpPortInfo);
                portDescriptions.Add(httpPortDescription);
            }

            return portDescriptions;
        }

        protected virtual void RaiseNetworkPortsDescriptionsChanged()
        {
            // Raises PortsDescriptionsChanged for this provider, and does nothing when there are
            // no subscribers.
            PortsDescriptionsChanged?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<NetworkPortDescription> GetPortsDescriptions()
        {
            // The public provider always asks for the HTTP entry, so non-RGL devices include it.
            return ConstructPortsDesciptions(true);
        }

        private void ChannelNumTxt_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // A changed channel number invalidates the statistics and preview in the same way an
            // address change does.
            ResetStatisticHolder();
            ClearPreview(true);
        }

        /// <summary>
        /// Clears IsDecodedAnyFrame on the main and alternate previews. A null preview, viewer or
        /// holder on either side is skipped.
        /// </summary>
        private void ResetStatisticHolder()
        {
            if (_channelMainPreview?.VideoFrameViewer?.ViewerStatisticHolder != null)
            {
                _channelMainPreview.VideoFrameViewer.ViewerStatisticHolder.IsDecodedAnyFrame = false;
            }

            if (_channelAltPreview?.VideoFrameViewer?.ViewerStatisticHolder != null)
            {
                _channelAltPreview.VideoFrameViewer.ViewerStatisticHolder.IsDecodedAnyFrame = false;
            }
        }

        /// <summary>
        /// The handler's body runs on a pool thread, but all ComboBox reads and writes go through
        /// Dispatcher.Invoke. Only the model and brand combos are widened; any other sender does
        /// nothing. An ItemsSource that is not IEnumerable&lt;Item&lt;string&gt;&gt; counts as
        /// empty and leaves the width unchanged. The current width is passed to GetMaxItemWidth
        /// together with the item values.
        /// </summary>
        private void CamerasComboBox_OnDropDownOpened(object sender, EventArgs e)
        {
            Task.Run(() =>
            {
                var cbSenderComboBox = sender as ComboBox;

                if (cbSenderComboBox == null)
                {
                    return null;
                }

                if (cbSenderComboBox == CbDevModelNames)
                {
                    Dispatcher.Invoke(() =>
                    {
                        var modelNames = (cbSenderComboBox.ItemsSource as IEnumerable<Item<string>> ?? Enumerable.Empty<Item<string>>()).ToList();
                        if (modelNames.Any())
                        {
                            cbSenderComboBox.Width = GetMaxItemWidth(modelNames.Select(model => model.Value), cbSenderComboBox.Width);
                        }
                    });
                }
                else if (cbSenderComboBox == CbDevBrandName)
                {
                    Dispatcher.Invoke(() =>
                    {
                        var brandNames = (cbSenderComboBox.ItemsSource as IEnumerable<Item<string>> ?? Enumerable.Empty<Item<string>>()).ToList();
                        if (brandNames.Any())
                        {
                            cbSenderComboBox.Width = GetMaxItemWidth(brandNames.Select(model => model.Value), cbSenderComboBox.Width);
                        }
                    });
                }

                return (Task) null;
            });
        }

        private void CbDevBrandName_OnDropDownClosed(object sender, EventArgs e)
        {
            // Closing the drop-down always hides the hint popup. If the mouse entered the popup
            // while it was open, the flag is cleared first, so only one help dialog appears, and
            // then the brand help is shown.
            PopupUnsupportedCameraHelp.IsOpen = false;

            if (_shouldOpenUnsopportedCameraHelpWindow)
            {
                _shouldOpenUnsopportedCameraHelpWindow = false;
                var paragraph = GetUnsopportedBrandHelpText();
                ShowUnsopportedCameraHelp(paragraph);
            }
        }

        private void CbDevModelNames_OnDropDownClosed(object sender, EventArgs e)
        {
            // Same sequence as the brand combo, but it shows the model help text.
            PopupUnsupportedCameraHelp.IsOpen = false;

            if (_shouldOpenUnsopportedCameraHelpWindow)
            {
                _shouldOpenUnsopportedCameraHelpWindow = false;
                var paragraph = GetUnsopportedModelHelpText();
                ShowUnsopportedCameraHelp(paragraph);
            }
        }

        private void PopupUnsupportedCameraHelp_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // The flag set here is consumed by the next drop-down close of either combo.
            _shouldOpenUnsopportedCameraHelpWindow = true;
        }

        private Paragraph GetUnsopportedBrandHelpText()
        {
            // A bold header followed by body lines, with a blank line between each. The plain
            // strings are added as Run inlines. The brand help has four body lines.
            var paragraph = new Paragraph
            {
                Inlines =
                {
                    new Run(ChannelSettingsEditorStrings.CameraHelp.BrandHeader) {FontWeight = FontWeights.Bold},
                    Environment.NewLine + Environment.NewLine,
                    ChannelSettingsEditorStrings.CameraHelp.BrandLine1,
                    Environment.NewLine + Environment.NewLine,
                    ChannelSettingsEditorStrings.CameraHelp.BrandLine2,
                    Environment.NewLine + Environment.NewLine,
                    ChannelSettingsEditorStrings.CameraHelp.BrandLine3,
                    Environment.NewLine + Environment.NewLine,
                    ChannelSettingsEditorStrings.CameraHelp.BrandLine4
                }
            };

            return paragraph;
        }

        private Paragraph GetUnsopportedModelHelpText()
        {
            // Same layout as the brand help, with two body lines.
            var paragraph = new Paragraph
            {
                Inlines =
                {
                    new Run(ChannelSettingsEditorStrings.CameraHelp.ModelHeader) {FontWeight = FontWeights.Bold},
                    Environment.NewLine + Environment.NewLine,
                    ChannelSettingsEditorStrings.CameraHelp.ModelLine1,
                    Environment.NewLine + Environment.NewLine,
                    ChannelSettingsEditorStrings.CameraHelp.ModelLine2
                }
            };

            return paragraph;
        }

        private void ShowUnsopportedCameraHelp(Paragraph paragraph)
        {
            // The paragraph is shown in a 650-wide, beige RichTextBox with dark blue text.
            var richTextBox = new RichTextBox
            {
                Background = System.Windows.Media.Brushes.Beige,
                Foreground = System.Windows.Media.Brushes.DarkBlue,
                Document = new FlowDocument(paragraph),
                Margin = new Thickness(5.0, 0.0, 5.0, 0.0),
                Width = 650
            };

            var header = ChannelSettingsEditorStrings.UnsupportedCameraHint;

            // Modal dialog with no cancel button. Its icon is read from
            // Application.Current.MainWindow without a null check.
            var unsopportedCameraHintDlg = new DialogWindow(this, header, richTextBox)
                                           {
                                               Icon = Application.Current.MainWindow.Icon,
                                               IsCancelButtonVisible = false,
                                           };

            unsopportedCameraHintDlg.ShowDialog();
        }

        private void CbUseAnalystsPlugins_OnChecked(object sender, RoutedEventArgs e)
        {
            // Checking the analysts option can bring up the rotation warning.
            ShowStreamRotationWarningIfNecessary();
        }

        private void ShowStreamRotationWarningIfNecessary()
        {
            if (_chDef == null)
            {
                return;
            }

            // && binds tighter than ||, so the alternate stream's rotation counts only when the
            // alternate stream is used. For example, a NORMAL main stream with a rotated but
            // unused alternate stream gives false.
            var rotationSettingsChanged = _chDef.MainStreamRotationMode != Gardalor.Config.RotationModes.NORMAL || _chDef.UseAlternativeStream && _chDef.AltStreamRotationMode != Gardalor.Config.RotationModes.NORMAL;

            // Any attached analyst, the face detector, the indexator or interactive search
            // together with a non-NORMAL rotation triggers the warning, which is formatted with
            // the channel name.
            var analystPluginsEnabled = _chDef.AttachedAnalysts.Any() || _chDef.IsFaceDetectorEnabled;
            var indexatorEnabled = _chDef.IsIndexatorEnabled || _chDef.IsInteractiveSearchEnabled;
            var analystPluginOrIndexatorEnabled = analystPluginsEnabled || indexatorEnabled;

            if (rotationSettingsChanged && analystPluginOrIndexatorEnabled)
            {
                GUIcommon.ShowInfo(this, string.Format(GeneralEditorStrings.RotationWarning, _chDef.Name));
            }
        }

        private void CheckboxIsDisabled_OnClick(object sender, RoutedEventArgs e)
        {
            // Tells the RefreshDelegate subscriber that the disabled state changed.
            RefreshDelegate?.Invoke(this, new EventArgs());
        }

        public void DetachOldEvents()
        {
            // The single null check on CbUseAnalystsPlugins covers all three removals. Removing a
            // handler that is not attached does nothing, so repeated calls are harmless.
            if (CbUseAnalystsPlugins != null)
            {
                CbUseAnalystsPlugins.Checked -= CbUseAnalystsPlugins_OnChecked;
                CheckBoxArchiveThinningEnabled.Checked -= CheckBoxArchiveThinningEnabled_OnChecked;
                CheckBoxArchiveThinningEnabled.Unchecked -= CheckBoxArchiveThinningEnabled_OnChecked;
            }
        }

        /// <summary>
        /// One handler serves both Checked and Unchecked, as DetachOldEvents shows, so the new
        /// state is read from the sender. A non-CheckBox sender or a missing channel does nothing.
        /// </summary>
        private void CheckBoxArchiveThinningEnabled_OnChecked(object sender, RoutedEventArgs e)
        {
            if (_chDef == null)
            {
                return;
            }

            var senderCheckBox = sender as CheckBox;

            if (senderCheckBox == null)
            {
                return;
            }

            var isArchiveThinningEnabled = senderCheckBox.IsChecked == true;

            if (isArchiveThinningEnabled)
            {
                ThinningSettingsTurnOn();
            }
            else
            {
                ThinningSettingsTurnOff();
            }
        }

        /// <summary>
        /// The overall max depth takes the depth of the last layer in use: layer 2 if its checkbox
        /// is on, otherwise layer 1. For example, layer 1 at 30 and an enabled layer 2 at 90 give a
        /// max of 90.
        /// </summary>
        private void ThinningSettingsTurnOff()
        {
            var isArchiveThinningLayerSettingsEditor2Enabled = ArchiveThinningLayerSettingsEditor2.CheckBoxLayerEnabled.IsChecked == true;

            if (isArchiveThinningLayerSettingsEditor2Enabled)
            {
                MaxDeepnessEditor.Current = ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Current;
            }
            else
            {
                MaxDeepnessEditor.Current = ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Current;
            }
        }

        /// <summary>
        /// The overall max collapses to the old min, and the old span moves into the layers. For
        /// example, with min 10 and max 90 and layer 2 enabled, layer 2 gets depth 90 with min 10,
        /// and layer 1 gets the midpoint 50 with min 10. If only layer 1 is enabled, both layers
        /// get the range 10 to 90 and keep their current values. If neither is enabled, only the
        /// max changes.
        /// </summary>
        private void ThinningSettingsTurnOn()
        {
            var isArchiveThinningLayerSettingsEditor1Enabled = ArchiveThinningLayerSettingsEditor1.CheckBoxLayerEnabled.IsChecked == true;
            var isArchiveThinningLayerSettingsEditor2Enabled = ArchiveThinningLayerSettingsEditor2.CheckBoxLayerEnabled.IsChecked == true;
            // Both old values are captured before MaxDeepnessEditor is overwritten, because the
            // layers need the original max.
            var oldMaxDeepness = MaxDeepnessEditor.Current;
            var oldMinDeepness = MinDeepnessEditor.Current;
            MaxDeepnessEditor.Current = oldMinDeepness;

            if (isArchiveThinningLayerSettingsEditor2Enabled)
            {
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Current = oldMaxDeepness;
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Min = oldMinDeepness;

                var middleDeepness = (oldMinDeepness + oldMaxDeepness) / 2;

                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Current = middleDeepness;
                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Min = oldMinDeepness;
                return;
            }

            if (isArchiveThinningLayerSettingsEditor1Enabled)
            {
                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Max = oldMaxDeepness;
                ArchiveThinningLayerSettingsEditor1.DeepnessEditor.Min = oldMinDeepness;
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Max = oldMaxDeepness;
                ArchiveThinningLayerSettingsEditor2.DeepnessEditor.Min = oldMinDeepness;
                return;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When the name is omitted, CallerMemberName fills in the calling member, so a call from a
        /// property setter named Title raises "Title".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
