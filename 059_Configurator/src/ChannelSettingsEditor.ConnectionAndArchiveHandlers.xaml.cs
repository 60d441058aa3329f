/*
 * Handles user input in the channel settings editor's connection, stream, archive and analysis
 * sections. It covers device model choice, switching between main and alternative streams, the
 * device archive and registrator-only flags, and the dialogs for I/O testing, recording schedule,
 * stream options and network ports. Most handlers write straight into the edited channel
 * definition _chDef, then change the enabled state, visibility or bindings of related controls;
 * many skip the model update or return early when _chDef is null. _forbidClear is set to true only
 * while a selection is changed in code, and is reset afterwards. Several handlers call each other
 * directly, and many finish with ClearPreview, ResetStatisticHolder or RefreshDelegate so the
 * preview restarts under the new settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Gardalor;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Localization.EnumDescription;
using Gardalor.RealTimeFrameProviding;
using Gardalor.GUI.BalloonTips;
using Gardalor.GUI.Sound;
using Configurator.Diagnostic.StatisticCollector;
using GUISDK.Helpers;
using Localization;
using LoggingUtilities;

namespace Configurator
{
	/// <summary>
	/// Логика взаимодействия для ChannelSettingsEditor.xaml
	/// </summary>
	internal partial class ChannelSettingsEditor : IPingSenderFactory
	{
		/// <summary>
		/// Событие выбора производителя.
		/// </summary>
		private void cbDevBrandName_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Returns on a cleared selection or a null item, so the brand lookup below runs only
			// for a real brand string.
			if (e.AddedItems == null || e.AddedItems.Count <= 0 || e.AddedItems[0] == null)
			{
				return;
			}

			var selectedbrandName = (string)e.AddedItems[0];

			// Создаем список моделей.
			List<Guid> modelIDsForSelectedBrand = ConfiguratorCommon.c_Instance.NonCoreDevicesByBrandName[selectedbrandName];

			// Each model becomes a ComboBoxItem whose Content is its description and whose Tag is
			// its Guid, so the model id can be read back from the selected item.
			var modelsDecriptions = new List<ComboBoxItem>(modelIDsForSelectedBrand.Count);
			modelsDecriptions.AddRange(modelIDsForSelectedBrand.Select(modelId => new ComboBoxItem { Content = ConfiguratorCommon.c_Instance.NonCoreDevicesDecritions[modelId], Tag = modelId }));

			// The sort is ordinal, so case counts: "Zeta" sorts before "alpha" because uppercase
			// letters have lower code points.
			modelsDecriptions.Sort((cbi1,cbi2) => string.CompareOrdinal(cbi1.Content as string, cbi2.Content as string));
			CbDevModelNames.ItemsSource = new System.Collections.ObjectModel.ObservableCollection<ComboBoxItem>(modelsDecriptions);

			// Whenever the brand changes, the panoramic and device archive sections are hidden and
			// the server checkbox label is reset.
			SpPanoramicSettings.Visibility = Visibility.Collapsed;
			SpDeviceArchiveSettings.Visibility = Visibility.Collapsed;
			CbIsMultiChannelServer.Content = Strings.Configurator.ChannelSettingsEditor.IsVideoServer;
			// When the brand has exactly one model, it is selected automatically; _forbidClear is
			// true only while this assignment raises the model list's SelectionChanged.
			if (modelsDecriptions.Count == 1)
			{
				_forbidClear = true;
				CbDevModelNames.SelectedIndex = 0;
				_forbidClear = false;
			}
		}



		/// <summary>
		/// Событие выбора формата потока.
		/// </summary>
		private void cbStreamTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Index 0 stands for the main stream and any other index for the alternative stream;
			// nothing happens when no entry is selected or no channel is loaded.
			if (CbStreamTypes.SelectedIndex != -1 && _chDef != null)
			{
				_forbidClear = true;
				if (CbStreamTypes.SelectedIndex == 0)
				{
					CbStreamFormats.ItemsSource = _streamMainFormatsList;

					// Выбрать из списка известный формат для MainStream
					if (CbStreamFormats.SelectedValue == null ||
						(VideoStreamFormats)CbStreamFormats.SelectedValue != _chDef.MainStreamSettings.StreamFormat)
					{
						// Assigning the value the combo box already shows would raise no
						// SelectionChanged, so in the else branch the format handler is called by
						// hand with null arguments to still run for the switched stream.
						CbStreamFormats.SelectedValue = _chDef.MainStreamSettings.StreamFormat;
					}
					else
					{
						cbStreamFormats_SelectionChanged(null, null);
					}
				}
				else
				{
					CbStreamFormats.ItemsSource = _streamAltFormatsList;

					// Выбрать из списка известный формат для AlternativeStream
					if (CbStreamFormats.SelectedValue == null ||
						(VideoStreamFormats)CbStreamFormats.SelectedValue != _chDef.AlternativeStreamSettings.StreamFormat)
					{
						CbStreamFormats.SelectedValue = _chDef.AlternativeStreamSettings.StreamFormat;
					}
					else
					{
						cbStreamFormats_SelectionChanged(null, null);
					}

					CbStreamFormats.SelectedValue = _chDef.AlternativeStreamSettings.StreamFormat;
				}
				// _forbidClear stayed true across the ItemsSource swap and the format selection,
				// so every handler they triggered ran inside that window.
				_forbidClear = false;
			}

		}

		/// <summary>
		/// Событие выбора входного потока для аналитики.
		/// </summary>
		private void cbAnalyseStreamTypes_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (_chDef != null)
			{
				// Index 0 maps to MainStream; any other index, including -1 for no selection, maps
				// to AlternativeStream.
				_chDef.AnalyseStreamType = CbAnalyseStreamTypes.SelectedIndex == 0 ? StreamTypes.MainStream : StreamTypes.AlternativeStream;
			}
		}

		/// <summary>
		/// Событие снятия галочки "Получать потоковое видео".
		/// </summary>
		private void chbUseAltStream_Unchecked(object sender, RoutedEventArgs e)
		{
			if (_chDef != null)
			{
				// Turning the alternative stream off also forbids changing the archive stream.
				// UpdateTarget pushes that model value into the checkbox, because the model was
				// changed directly and not through the binding.
				_chDef.UseAlternativeStream = false;
				_chDef.AllowChangeArchiveStream = false;
				AllowChangeArchiveStreamCheckBox.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty)?.UpdateTarget();
			}
			// These UI changes run even when _chDef is null; the stream type combo box falls back
			// to index 0, the main stream.
			CbStreamTypes.IsEnabled = false;
			WpAnalyseStreamType.Visibility = Visibility.Collapsed;
			SpAlternative.Visibility = Visibility.Collapsed;
			CbStreamTypes.SelectedIndex = 0;
			ClearPreview(true);
		}

		/// <summary>
		/// Событие установки галочки "Получать потоковое видео".
		/// </summary>
		private void chbUseAltStream_Checked(object sender, RoutedEventArgs e)
		{
			if (_chDef != null)
			{
				_chDef.UseAlternativeStream = true;
			}
			CbStreamTypes.IsEnabled = true;
			WpAnalyseStreamType.Visibility = Visibility.Visible;
			TbMainStreamLabel.Visibility = Visibility.Visible;
			SpAlternative.Visibility = Visibility.Visible;         
            // Restores the combo box indices from the model: MainStream gives 0, anything else
            // gives 1.
            if (_chDef != null)
			{
				CbAnalyseStreamTypes.SelectedIndex = _chDef.AnalyseStreamType == StreamTypes.MainStream ? 0 : 1;
				CbArchiveStreamTypes.SelectedIndex = _chDef.ArchiveStreamType == StreamTypes.MainStream ? 0 : 1;
			}
			ResetStatisticHolder();
			ClearPreview(true);
		}


		/// <summary>
		/// Builds a modal window around an IOAdvanced control, initialized with the preview's
		/// current channel and the definition. The using block disposes the control once the dialog
		/// closes. Any exception is logged and swallowed, so it does not escape the dispatcher
		/// callback that runs this method.
		/// </summary>
		private void CreateIoAdvancedAndShowWindow()
		{
		    try
		    {
		        using (var control = new IOAdvanced())
		        {
		            control.Initialize(_channelMainPreview.CurChannel, _chDef);

		            var wnd = new Window();
		            // The main window's title is copied only when both the application and its
		            // main window exist.
		            if (Application.Current != null && Application.Current.MainWindow != null)
		            {
		                wnd.Title = Application.Current.MainWindow.Title;
		            }
		            wnd.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		            wnd.SizeToContent = SizeToContent.WidthAndHeight;
		            wnd.ResizeMode = ResizeMode.NoResize;

		            wnd.Owner = GUIcommon.FindActiveWindow();
		            wnd.Content = new SelectActionTemplate
		            {
		                Title = Strings.Configurator.ChannelSettingsEditor.IOTestingTitle,
		                SubTitle = Strings.Configurator.ChannelSettingsEditor.IOTestingSubTitle,
		                TemplateContent = control
		            };
		            wnd.ShowDialog();
		        }
		    }
		    catch (Exception e)
		    {
		        Gardalor.Logging.LoggerV1.GetLogger().Exception(e, "{8915ADD8-2B3D-407B-8D07-0728A25C955A}");
		    }
		}

		/// <summary>
		/// Событие нажатия кнопки "I/O...".
		/// </summary>
		private void bTestIO_Click(object sender, RoutedEventArgs e)
		{
			// An unconfigured channel gets an information message, and no stream query or I/O
			// window follows.
			if (!_chDef.IsConfigured)
			{
				GUIcommon.ShowInfo(this, Strings.Configurator.ChannelSettingsEditor.ChannelIsNotConfiguredError);
				return;
			}
			// The stream query handler runs first, with the editor itself as sender.
			bStreamQuery_Click(this, new RoutedEventArgs());

			// The I/O window is queued on the current dispatcher at the plugin priority instead of
			// being shown here, so it opens only after this handler returns.
			Dispatcher.CurrentDispatcher.BeginInvoke(new Action(CreateIoAdvancedAndShowWindow), SDKCommon.DefaultPluginDispatcherPriority);
		}

		/// <summary>
		/// Событие снятия галочки "Записывать видео".
		/// </summary>
		private void chbArcEnabled_Unchecked(object sender, RoutedEventArgs e)
		{
			if (_chDef != null)
			{
				// Turning recording off also unchecks sound recording; the checkbox is left alone
				// when no channel is loaded.
				ChbSoundRecEnabled.IsChecked = false;
			}
		}

		/// <summary>
		/// Событие нажатия на галочку "Получать потоковое видео".
		/// </summary>
		private void chbUseAltStream_Click(object sender, RoutedEventArgs e)
		{
			// In WPF a ToggleButton raises Checked before Click, so this overrides the analysis
			// index that chbUseAltStream_Checked restored from the model and forces the
			// alternative stream (index 1).
			if (ChbUseAltStream.IsChecked == true)
			{
				_chDef.AnalyseStreamType = StreamTypes.AlternativeStream;
				CbAnalyseStreamTypes.SelectedIndex = _chDef.AnalyseStreamType == StreamTypes.MainStream ? 0 : 1;
            }
			else if (ChbUseAltStream.IsChecked == false)
			{
				// Unchecking resets the archive stream to the main stream; a null (indeterminate)
				// IsChecked changes nothing.
				CbArchiveStreamTypes.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Событие установки галочки "Получать потоковое видео непосредственно с записывающего устройства обьекта видеонаблюдения".
		/// </summary>
		private void cbIsUseDeviceArchive_Checked(object sender, RoutedEventArgs e)
		{
			// Enables the four checkboxes that only make sense when the device archive is used.
			CbIsOnlyRegistratorChannel.IsEnabled = true;
			CbDeviceArchiveSynchronization.IsEnabled = true;
            CbSdVideoCorrectionEnabled.IsEnabled = true;
			CbSdVideoStabilizationEnabled.IsEnabled = true;
            // If registrator-only is already checked, its Checked handler is rerun with the editor
            // as sender instead of the checkbox, which skips the confirmation there.
            if (CbIsOnlyRegistratorChannel.IsChecked.HasValue)
			{
				if (CbIsOnlyRegistratorChannel.IsChecked.Value)
				{
					cbIsOnlyRegistratorChannel_Checked(this, new RoutedEventArgs());
				}
			}
		}

		/// <summary>
		/// Событие снятия галочки "Получать потоковое видео непосредственно с записывающего устройства обьекта видеонаблюдения".
		/// </summary>
		private void cbIsUseDeviceArchive_Unchecked(object sender, RoutedEventArgs e)
		{
			// With no channel loaded, nothing is changed, not even the enabled state of the
			// dependent checkboxes.
			if (_chDef == null)
			{
				return;
			}
			// Synchronization is cleared in both the checkbox and the model, so the two cannot
			// disagree while the box is disabled.
			CbDeviceArchiveSynchronization.IsChecked = false;
			_chDef.DeviceArchiveSynchronization = false;
			CbIsOnlyRegistratorChannel.IsEnabled = false;
			CbDeviceArchiveSynchronization.IsEnabled = false;
			CbSdVideoCorrectionEnabled.IsEnabled = false;
			CbSdVideoStabilizationEnabled.IsEnabled = false;
			// Calling the Unchecked handler directly re-enables the settings groups;
			// CbIsOnlyRegistratorChannel itself keeps its checked state.
			cbIsOnlyRegistratorChannel_Unchecked(this, new RoutedEventArgs());
		}

		/// <summary>
		/// Событие нажатия кнопки настройки записи по расписанию.
		/// </summary>
		private void ConfigureRecordByScheduleBtn_Click(object sender, RoutedEventArgs e)
		{
			if (_chDef != null)
			{
				using (var control = new RecordingShedule())
				{
					try
					{
						// The schedule control is made 80 units narrower than the primary screen
						// when that result is positive, e.g. 1920 gives 1840; an error is logged
						// and the default width is kept.
						if (SystemParameters.PrimaryScreenWidth - 80 > 0)
						{
							control.Width = SystemParameters.PrimaryScreenWidth - 80;
						}
					}
					catch (Exception ex)
					{
						Gardalor.Logging.LoggerV1.GetLogger().Exception(ex, "doiodsdf");
					}
					// The control starts from the current weekly intervals.
					control.Initialize(_chDef.ArchiveSheduleWeekIntervals);
					var controlHolder = new SelectActionTemplate
					{
						Title = Strings.Configurator.ChannelSettingsEditor.RecordBySheduleTitle,
						SubTitle = _chDef.Name + " (" + _chDef.Ip + ")",
						TemplateContent = control
					};
					var wnd = new DialogWindow(this, Strings.Configurator.ChannelSettingsEditor.RecordBySheduleWndTitle, controlHolder)
					{
						Background = GUIcommon.McGray,
						MinWidth = 640,
						MinHeight = 260
					};
					// The new intervals are written back only when the dialog returns true;
					// cancelling or closing leaves the model unchanged.
					if (wnd.ShowDialog() == true)
					{
						_chDef.ArchiveSheduleWeekIntervals = control.ResultSheduleWeekIntervals;
					}
				}
			}
		}

		/// <summary>
		/// Choosing the basic mode turns on IsUseOprimizedAnalyzeTemp and mirrors it in the radio
		/// buttons; the null checks cover calls made before the named controls are assigned.
		/// </summary>
		private void rbMdBasicConfigMode_Checked(object sender, RoutedEventArgs e)
		{
			if ((RbMdBasicConfigMode != null) && (_chDef != null) && !_chDef.IsUseOprimizedAnalyzeTemp)
			{
				_chDef.IsUseOprimizedAnalyzeTemp = true;
				if (DetectOptimizedRb != null)
				{
					DetectOptimizedRb.IsChecked = true;
				}
				if (DetectFpsRb != null)
				{
					DetectFpsRb.IsChecked = false;
				}
			}

		}

		/// <summary>
		/// Places the tooltip above and to the left of the button held in its Tag. It does this
		/// once at once, with fixed offsets, and once more 250 ms later, using the measured height
		/// when one is usable.
		/// </summary>
		private void ConnectionSettingToolTip_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if (ConnectionSettingToolTip.IsVisible == false)
				{
					return;
				}
				// The button's own Tag must be an int: -1, 0 and 1 choose the fallback offset, and
				// any other value uses the same offset as 1. A non-int Tag makes the cast throw,
				// and the exception is logged.
				Button clickedButton;
				clickedButton = ConnectionSettingToolTip.Tag as Button;
				if (clickedButton != null)
				{
					// Coordinates are taken relative to this editor, because the tooltip is placed
					// through its margin inside it.
					var P = clickedButton.TranslatePoint(new Point(0, 0), this);
					double X = P.X;
					double Y = P.Y;
					if ((int)clickedButton.Tag == -1)
					{
						Y -= 158.39;
					}
					else if ((int)clickedButton.Tag == 0)
					{
						Y -= 126.47;
					}
					else if ((int)clickedButton.Tag == 1)
					{
						Y -= 200.31;
					}
					else
					{
						Y -= 200.31;
					}

					// The tooltip is shifted 170 to the left and both coordinates are clamped to
					// at least 10. For example, a button at (100, 150) with Tag 0 gives X = -70,
					// clamped to 10, and Y = 150 - 126.47 = 23.53.
					X -= 170;
					if (X < 10)
					{
						X = 10;
					}
					if (Y < 10)
					{
						Y = 10;
					}
					ConnectionSettingToolTip.Margin = new Thickness(X, Y, 0, 0);
				}
			}
			catch (Exception ex)
			{
				Gardalor.Logging.LoggerV1.GetLogger().Exception(ex, "fdmdfkdbk");
			}

			// Reached only while the tooltip is visible. The work item waits 250 ms on a pool
			// thread, then marshals back to the UI thread, so layout has had time to measure the
			// tooltip.
			ThreadPool.QueueUserWorkItem(a =>
			{
				Thread.Sleep(250);
				GUIcommon.BeginInvokeIfRequired(() =>
				{
					try
					{
						// A tooltip hidden during the wait is left where it is.
						if (ConnectionSettingToolTip.Visibility != Visibility.Visible)
						{
							return;
						}
						var clickedButton1 = ConnectionSettingToolTip.Tag as Button;
						if (clickedButton1 == null)
						{
							return;
						}
						var P1 = clickedButton1.TranslatePoint(new Point(0, 0), this);
						double X1 = P1.X;
						double Y1 = P1.Y;
						double h = ConnectionSettingToolTip.ActualHeight;
						// A height is accepted only when it is positive, not NaN and below 1000.
						// ActualHeight is tried first, then the explicit Height, then the fixed
						// offsets chosen by Tag. For example, an ActualHeight of 140 under a
						// button at Y 300 gives Y1 = 160.
						if (h > 0 && !double.IsNaN(h) && h < 1000)
						{
							Y1 -= h;
						}
						else
						{
							h = ConnectionSettingToolTip.Height;
							if (h > 0 && !double.IsNaN(h) && h < 1000)
							{
								Y1 -= h;
							}
							else if ((int)clickedButton1.Tag == -1)
							{
								Y1 -= 158.39;
							}
							else if ((int)clickedButton1.Tag == 0)
							{
								Y1 -= 126.47;
							}
							else if ((int)clickedButton1.Tag == 1)
							{
								Y1 -= 200.31;
							}
							else
							{
								Y1 -= 200.31;
							}
						}

						X1 -= 170;
						if (X1 < 10)
						{
							X1 = 10;
						}
						if (Y1 < 10)
						{
							Y1 = 10;
						}
						ConnectionSettingToolTip.Margin = new Thickness(X1, Y1, 0, 0);
					}
					catch (Exception ex)
					{
						Gardalor.Logging.LoggerV1.GetLogger().Exception(ex, "dfjfvdfk");
					}
				});
			});
		}


		/// <summary>
		/// Событие выбора формата потока.
		/// </summary>
		private void cbAltStreamFormats_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// When this handler is called directly with e null, null AddedItems are passed on.
			ResetStatisticHolder();
			OnSelectedStreamFormatChanged(e?.AddedItems, false);
		}

		

		/// <summary>
		/// _mainStreamOptions is one control reused each time; UpdateProfiles refreshes it for the
		/// main stream before it is shown.
		/// </summary>
		private void MainStreamVideoOptionsBtn_Click(object sender, RoutedEventArgs e)
		{
			_mainStreamOptions.UpdateProfiles(_chDef,StreamTypes.MainStream);
			var wnd = new Window
			{
				Title = Strings.Configurator.ChannelSettingsEditor.VideoStreamAddionalOptions,
				WindowStartupLocation = WindowStartupLocation.CenterScreen,
				SizeToContent = SizeToContent.WidthAndHeight,
				ResizeMode = ResizeMode.NoResize
			};
			var wndContent = new SelectActionTemplate
			{
				Title = Strings.Configurator.ChannelSettingsEditor.VideoStreamAddionalOptions,
				SubTitle = Strings.Configurator.ChannelSettingsEditor.MainStreamVideoLabel,
				TemplateContent = _mainStreamOptions
			};
			wnd.Content = wndContent;
			try
			{
				// If finding the owner fails, the error is ignored and the window is shown without
				// an owner.
				wnd.Owner = this.FindAncestor<Window>();
			}
			catch (Exception)
			{
				// ignored
			}
			wnd.ShowDialog();
			// Detaching the content and calling ClearContent after the dialog frees the shared
			// options control, because a WPF element can have only one logical parent. The preview
			// is then cleared whatever the dialog's result.
			wnd.Content = null;
			wndContent.ClearContent();
			ClearPreview(false);
		}

		/// <summary>
		/// Same flow as the main stream options, but with the shared alternative stream options
		/// control and profiles.
		/// </summary>
		private void AltStreamVideoOptionsBtn_Click(object sender, RoutedEventArgs e)
		{
			_altStreamOptions.UpdateProfiles(_chDef, StreamTypes.AlternativeStream);
			var wnd = new Window
			{
				Title = Strings.Configurator.ChannelSettingsEditor.VideoStreamAddionalOptions,
				WindowStartupLocation = WindowStartupLocation.CenterScreen,
				SizeToContent = SizeToContent.WidthAndHeight,
				ResizeMode = ResizeMode.NoResize
			};
			var wndContent = new SelectActionTemplate
			{
				Title = Strings.Configurator.ChannelSettingsEditor.VideoStreamAddionalOptions,
				SubTitle = Strings.Configurator.ChannelSettingsEditor.AltStreamVideoLabel,
				TemplateContent = _altStreamOptions
			};
			wnd.Content = wndContent;
			try
			{
				wnd.Owner = this.FindAncestor<Window>();
			}
			catch (Exception)
			{
				// ignored
			}
			wnd.ShowDialog();
			wnd.Content = null;
			wndContent.ClearContent();
			ClearPreview(false);
		}

		/// <summary>
		/// Событие установки галочки "Обьект мониторинга не используется для записи".
		/// </summary>
		private void cbIsOnlyRegistratorChannel_Checked(object sender, RoutedEventArgs e)
		{
			try
			{
				if (_chDef != null)
				{
					// Confirmation is asked only when the sender is a CheckBox, as it is for the
					// control's own event. Declining unchecks the box, and WPF then raises the
					// Unchecked handler.
					if (sender is CheckBox && !GUIcommon.ConfirmDlg(this,  Strings.Configurator.ChannelSettingsEditor.IsOnlyRegistratorChannelConfirmation))
					{
						CbIsOnlyRegistratorChannel.IsChecked = false;
					}
					else
					{
						// Accepting turns off archive recording and the motion detector in the
						// model and refreshes their checkboxes through UpdateTarget. It also
						// clears the attached analysts, then disables and collapses five settings
						// groups.
						_chDef.ArchiveEnabled = false;
						ChbArcEnabled.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty)?.UpdateTarget();
						_chDef.IsMotionDetectorEnabled = false;
						ChbMDenabled.GetBindingExpression(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty)?.UpdateTarget();
						_chDef.AttachedAnalystsForEditing.Clear();
						ExpRecArchiveSettings.IsEnabled = false;
						ExpAnalyzeSetting.IsEnabled = false;
						ExpTours.IsEnabled = false;
						ExpSheduler.IsEnabled = false;
						ExpEventProcessorsSettings.IsEnabled = false;
						ExpRecArchiveSettings.IsExpanded = false;
						ExpAnalyzeSetting.IsExpanded = false;
						ExpTours.IsExpanded = false;
						ExpSheduler.IsExpanded = false;
						ExpEventProcessorsSettings.IsExpanded = false;
						_chDef.IsOnlyRegistratorChannel = true;

						// The synchronization checkbox is disabled only when the device archive is
						// in use, since otherwise it is already disabled.
						if (_chDef.IsUseDeviceArchive)
						{
							CbDeviceArchiveSynchronization.IsEnabled = false;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Gardalor.Logging.LoggerV1.GetLogger().Exception(ex, "fdsikfdfdkfd");
			}
		}

		/// <summary>
		/// Событие снятия галочки "Обьект мониторинга не используется для записи".
		/// </summary>
		private void cbIsOnlyRegistratorChannel_Unchecked(object sender, RoutedEventArgs e)
		{
			try
			{
				if (_chDef != null)
				{
					// Only the UI is re-enabled; the recording, motion detector and analyst
					// settings cleared on check are not restored, and the groups stay collapsed.
					ExpRecArchiveSettings.IsEnabled = true;
					ExpAnalyzeSetting.IsEnabled = true;
					ExpTours.IsEnabled = true;
					ExpSheduler.IsEnabled = true;
					ExpEventProcessorsSettings.IsEnabled = true;

					if (_chDef.IsUseDeviceArchive)
					{
						CbDeviceArchiveSynchronization.IsEnabled = true;
					}
				}
			}
			catch (Exception ex)
			{
				Gardalor.Logging.LoggerV1.GetLogger().Exception(ex, "kuyagw3r87aw3");
			}
		}

		/// <summary>
		/// Открыть редактор сетевых портов.
		/// </summary>
		private void bSetupNetworkPorts_Click(object sender, RoutedEventArgs e)
		{
			// The ports window takes the owner and title of the window that hosts this editor.
			var owenerWnd = this.FindAncestor<Window>();

			var wnd = new Gardalor.GUI.NetworkPortsSetup.NetworkPortsSetupWindow
			{
				Title = owenerWnd.Title,
				Owner = owenerWnd
			};
			var portDescriptions = ConstructPortsDesciptions(false);
			wnd.Initialize(
				this, 
				portDescriptions);
			// Ports reach the model only when the window raises PortsSaved; closing it any other
			// way leaves the old ports.
			wnd.PortsSaved += (s, a) =>
			{
				_chDef.ExternalNetworkPorts = a.Value;
			};
			wnd.ShowDialog();
		}

		/// <summary>
		/// Снятие переключателя анализ видео.
		/// </summary>
		private void ChbMDenabled_OnUnchecked(object sender, RoutedEventArgs e)
		{
			// With no DataContext, the handler does nothing.
			if (DataContext == null)
			{
				return;
			}
			// When IsPerseCamSelected is false, switching video analysis off also unchecks analyst
			// plugins.
			if (ChbMDenabled != null && !IsPerseCamSelected && CbUseAnalystsPlugins != null)
			{
				if (CbUseAnalystsPlugins.IsChecked == true)
				{
					CbUseAnalystsPlugins.IsChecked = false;
				}
			}

			if (_chDef != null)
			{
				ChbCamMDenabled.IsChecked = false;
				// When IsPerseCamSelected is true, UseAnalysts is instead forced on after camera
				// motion detection is unchecked.
				if(IsPerseCamSelected)
				{
					_chDef.UseAnalysts = true;
				}
			}
		}

		/// <summary>
		/// Событие нажатия кнопки для выбора устройства передачи звука.
		/// </summary>
		private void bTransmitSoundPopupMenu_Click(object sender, RoutedEventArgs e)
		{
			// The toggle button is reset at once, so it does not stay pressed while the menu is
			// open.
			BTransmitSound.IsChecked = false;
			// all capture devices decriptions
			var deviceDecriptions = SoundCapturer.GetAvailableDevices();
			// The device list is turned into an array once, so that the Any check and the loop do
			// not enumerate it twice.
			var available = deviceDecriptions as DeviceDescription[] ?? deviceDecriptions.ToArray();
			// With no capture devices, no menu is shown.
			if (!available.Any())
			{
				return;
			}
			var button = sender as Button;

			var contextMenu = new ContextMenu();
			foreach (var item in available)
			{
				// A device's item starts checked when its DriverGuid equals the preferred id;
				// clicking an item stores its Guid, read back from Tag, as the new preferred id.
				var menuItem = new MenuItem
				{
					IsCheckable = true,
					IsChecked = item.DriverGuid == GUIcommon.SoundCaptureDevicePreferredId,
					Header = item.Description,
					Tag = item.DriverGuid
				};
				menuItem.Click += (snd, args) =>
				{
					GUIcommon.SoundCaptureDevicePreferredId = (Guid)((MenuItem)snd).Tag;
				};
				contextMenu.Items.Add(menuItem);
			}

			// позиционирование меню
		    contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.Custom;
		    // Custom placement puts the menu's top-left corner at the button's bottom-left corner,
		    // expressed in this editor's coordinates because PlacementTarget is the editor.
		    contextMenu.CustomPopupPlacementCallback = (popupSize, targetSize, offset) =>
		    {
		        if (button != null)
		        {
		            var p = button.TransformToAncestor(this).Transform(new Point(0, button.ActualHeight));
		            var c = new System.Windows.Controls.Primitives.CustomPopupPlacement(p, System.Windows.Controls.Primitives.PopupPrimaryAxis.None);
		            return new[] {c};
		        }
		        return null;
		    };
		    contextMenu.PlacementTarget = this;
			contextMenu.IsOpen = true;
		}

		/// <summary>
		/// Пользователь нажал на переключатель передачи звука.
		/// </summary>
		private void ChbIsSoundTransmitOn_OnClick(object sender, RoutedEventArgs e)
		{
			ClearPreview(true);
			// With no subscriber on RefreshDelegate, only the preview is cleared.
			RefreshDelegate?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Пользователь нажал на переключатель ввода-вывода.
		/// </summary>
		private void ChbIsIOOn_OnClick(object sender, RoutedEventArgs e)
		{
			// Unlike the sound and server toggles, the I/O toggle also resets the statistics.
			ResetStatisticHolder();
			ClearPreview(true);
			RefreshDelegate?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Пользователь нажал на переключатель запуска видеосервера.
		/// </summary>
		private void CbIsMultiChannelServer_OnClick(object sender, RoutedEventArgs e)
		{
			ClearPreview(true);
			RefreshDelegate?.Invoke(this, new EventArgs());
		}



		/// <summary>
		/// Формирует предупреждения для пользователя, который настравивает выбор входных потоков для камер.
		/// скрипт выбирает поток для аналитики в соответствие с возможностями камеры, т.е. главный поток часто бывает недоступен.
		/// Поэтому в различных интерфейсах необходимо предупреждать пользователя что выбор потока ограничен т.к. это важно для машинного обучения.
		/// </summary>
		private string ChannelAnalyseStreamTypeWarning()
		{
			// An empty string means there is nothing to warn about.
			string warningMessage = string.Empty;
			if (_chDef == null ||_chDef.DevTypeId == Guid.Empty)
			{
				return string.Empty;
			}

			// Warnings apply only when the device type's capabilities have the bit with value 4
			// set and the alternative stream is used. For example, capabilities 6 (binary 110)
			// have that bit set.
			if (((long)ConfiguratorCommon.c_Instance.DevTypesData[_chDef.DevTypeId].Capabilities & 4L) != 0
				&& _chDef.UseAlternativeStream)
			{			
				if (_chDef.AnalyseStreamType == StreamTypes.MainStream)
				{
					// Main stream chosen, but no interactive search, face detector or attached
					// analyst is on, so the TooltipWarningWrongMain text is chosen.
					if (!_chDef.IsInteractiveSearchEnabled && !_chDef.IsFaceDetectorEnabled && !_chDef.IsAttachedAnyAnalyst())
					{
						warningMessage = Strings.Configurator.ChannelSettingsEditor.TooltipWarningWrongMain;
					}
				}
				else 
				{
					// Alternative stream chosen while any of those features is on, so the
					// TooltipWarningWrongAlt text is chosen.
					if (_chDef.IsInteractiveSearchEnabled || _chDef.IsFaceDetectorEnabled || _chDef.IsAttachedAnyAnalyst())
					{
						warningMessage = Strings.Configurator.ChannelSettingsEditor.TooltipWarningWrongAlt;
					}
				}
			}
			return warningMessage;
		}

		/// <summary>
		/// Запрошено раскрытие группы с ручками аналитики.
		/// </summary>
		private void ExpAnalyzeSetting_OnExpanded(object sender, RoutedEventArgs e)
		{
			if (_chDef == null)
			{
				return;
			}
			
			var warningMessage = ChannelAnalyseStreamTypeWarning();
			if (!string.IsNullOrEmpty(warningMessage))
			{
				// Earlier tips owned by this editor are removed first, so balloons do not pile up
				// on repeated expansion.
				BalloonTip.RemoveOwnerTips(this);
				
				// ShowAction and CloseAction are passed as the last two arguments of TryShow. Each
				// looks up the enclosing ChannelsConfigEditor and calls its lock or unlock method,
				// does nothing when there is none, and logs any exception.
				void ShowAction(object s, RoutedEventArgs ev)
		        {
		            try
		            {
		                var channelsConfig = this.FindAncestor<ChannelsConfigEditor>();
		                channelsConfig?.ShowChangedStreamSettingsWarningLock();
		            }
		            catch (Exception ex)
		            {
		                Gardalor.Logging.LoggerV1.GetLogger().Exception(ex, "fguibgfmbfgklkb");
		            }
		        }
				
				void CloseAction(object s, RoutedEventArgs ev)
		        {
		            try
		            {
		                var channelsConfig = this.FindAncestor<ChannelsConfigEditor>();
		                channelsConfig?.ShowChangedStreamSettingsWarningUnlock();
		            }
		            catch (Exception ex)
		            {
		                Gardalor.Logging.LoggerV1.GetLogger().Exception(ex, "gttffgtfguibgfmbfgklkb");
		            }
		        }
				

				// The balloon is anchored at the analysis stream combo box, and
				// CanShowImportantTooltips is passed through to TryShow.
				BalloonTip.TryShow(
					this,
					CbAnalyseStreamTypes,
					warningMessage,
					System.Drawing.SystemIcons.Information,
					500,
					7000,
					CanShowImportantTooltips,
					ShowAction,
					CloseAction);
			}
		}
	}
}
