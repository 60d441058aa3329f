/*
 * Builds one row per analyst plugin in the channel editor's analyst list and decides when to warn
 * that stream settings were changed but not tested. Each row's checkbox adds or removes the
 * plugin's GUID on the edited channel definition. While the box is checked, a settings button and
 * a clear button are shown. The settings button loads the stored channel and general settings,
 * hands them to the plugin together with a SettingsHost fed by decoded frames, and stores the
 * returned settings as serialized bytes. Initialize must run before any handler, because the
 * handlers read the common config, behaviour and server info that it stores. The warning check
 * marks a stream as tested once its preview has decoded any frame, and the query-stream tooltip
 * button resets that state.
 */
using Gardalor;
using Gardalor.Analysis;
using Gardalor.Config;
using Gardalor.DirectX;
using Gardalor.GUI;
using Gardalor.GUI.BalloonTips;
using Gardalor.GUI.NetworkPortsSetup.Model;
using Gardalor.GUI.NetworkPortsSetup;
using CommonTools;
using Configurator.Diagnostic.StatisticCollector;
using GUISDK.Helpers;
using Gardalor.IpDevices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ChannelSettingsEditorStrings = Localization.Strings.Configurator.ChannelSettingsEditor;

namespace Configurator
{
	internal partial class ChannelSettingsEditor : UserControl, IComponentConnector, INotifyPropertyChanged, IRefreshable, System.IDisposable, INetworkPortAvailabilityCheckerFactory, INetworkPortsDescriptionsProvider, IPingSenderFactory
	{
		/// <summary>
		/// Adds one list row for plugDef and records its checkbox in analystCheckBoxes.
		/// deserializeErr and serializeErr are the messages logged when loading or saving that
		/// plugin's settings fails.
		/// </summary>
		private void ProcessAnalystPlugin(PluginDefinition plugDef, List<CheckBox> analystCheckBoxes, string deserializeErr, string serializeErr)
		{
			ListBoxItem listBoxItem = new ListBoxItem();
			StackPanel stackPanel = new StackPanel
			{
				Orientation = Orientation.Horizontal
			};
			CheckBox checkBox = new CheckBox
			{
				Margin = new Thickness(4.0),
				Tag = plugDef,
				Content = plugDef.DisplayName
			};
			analystCheckBoxes.Add(checkBox);
			// Attaches the plugin only once, even if Checked fires again, and ensures both
			// settings dictionaries hold a key for it. A missing entry gets null rather than
			// overwriting bytes that may already be stored.
			checkBox.Checked += delegate(object sender, RoutedEventArgs evargs)
			{
				if (null != this._chDef)
				{
					PluginDefinition s1 = (PluginDefinition)((CheckBox)sender).Tag;
					if (-1 == this._chDef.AttachedAnalystsForEditing.IndexOf(s1.PluginType.GUID))
					{
						this._chDef.AttachedAnalystsForEditing.Add(s1.PluginType.GUID);
						if (!this._chDef.AnalystsSettings.ContainsKey(s1.PluginType.GUID))
						{
							this._chDef.AnalystsSettings.Add(s1.PluginType.GUID, null);
						}
					}
					// Sits outside the IndexOf check, so the common-config key is ensured even
					// when the GUID was already attached.
					if (!this._cmnConf.PluginSettings.ContainsKey(s1.PluginType.GUID))
					{
						this._cmnConf.PluginSettings.Add(s1.PluginType.GUID, null);
					}
				}
			};
			// Only detaches the GUID. Stored settings in AnalystsSettings and PluginSettings stay,
			// so checking the box again restores the earlier configuration.
			checkBox.Unchecked += delegate(object sender, RoutedEventArgs evargs)
			{
				if (null != this._chDef)
				{
					PluginDefinition x1 = (PluginDefinition)((CheckBox)sender).Tag;
					this._chDef.AttachedAnalystsForEditing.Remove(x1.PluginType.GUID);
				}
			};
			Button button = null;
			Button button2 = null;
			// Both buttons exist only for plugins with settings, so button2 is non-null exactly
			// when button is; the layout code at the end relies on this.
			if (plugDef.HasSettings)
			{
				button2 = this.CreateClearSettingsButton(plugDef, checkBox);
				button = new Button
				{
					Margin = new Thickness(2.0, 2.0, 0.0, 2.0)
				};
				Image image = new Image
				{
					Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/settings.png") as ImageSource
				};
				button.Width = 20.0;
				button.Height = 20.0;
				button.Content = image;
				button.Tag = plugDef;
				button.ToolTip = ChannelSettingsEditorStrings.SettingsButtonHint;
				button.HorizontalAlignment = HorizontalAlignment.Left;
				// Ties the button's visibility to the checkbox, so settings can only be opened for
				// an attached plugin.
				Binding binding = new Binding
				{
					Source = checkBox,
					Mode = BindingMode.TwoWay,
					Path = new PropertyPath("IsChecked", new object[0]),
					Converter = new BoolToVisibilityConverter()
				};
				button.SetBinding(UIElement.VisibilityProperty, binding);
				// For plugins whose settings are required, the button pulses its opacity between
				// 1.0 and 0.1, one second each way, for four forward-and-back cycles. The style
				// trigger starts the storyboard each time the button becomes Visible, which
				// happens whenever the checkbox gets checked.
				if (plugDef.SettingsObligatory)
				{
					DoubleAnimation doubleAnimation = new DoubleAnimation
					{
						Duration = TimeSpan.FromSeconds(1.0),
						RepeatBehavior = new RepeatBehavior(4.0),
						AutoReverse = true,
						From = new double?(1.0),
						To = new double?(0.1)
					};
					Storyboard.SetTarget(doubleAnimation, button);
					Storyboard.SetTargetProperty(doubleAnimation, new PropertyPath(UIElement.OpacityProperty));
					Storyboard storyboard = new Storyboard();
					storyboard.Children.Add(doubleAnimation);
					Style style = new Style
					{
						TargetType = typeof(Button),
						Triggers = 
						{
							new Trigger
							{
								Property = UIElement.VisibilityProperty,
								Value = Visibility.Visible,
								EnterActions = 
								{
									new BeginStoryboard
									{
										Storyboard = storyboard
									}
								}
							}
						}
					};
					button.Style = style;
					button.ToolTip = ChannelSettingsEditorStrings.ModuleSettingsObligatory;
				}
				// Uses the Tag rather than the captured plugDef, so the handler works with
				// whatever definition the button carries when it is clicked.
				button.Click += delegate(object sender, RoutedEventArgs evargs)
				{
					if (null != this._chDef)
					{
						PluginDefinition plugDef2 = (PluginDefinition)((Button)sender).Tag;
						PluginSettings pluginSettings;
						pluginSettings.channelSpecificSettings = null;
						pluginSettings.generalSettings = null;
						// If either load step fails, the error is logged and the plugin still
						// opens with whatever was read before the failure, possibly nulls.
						try
						{
							PluginsHelper pluginsHelper = new PluginsHelper();
							pluginSettings.channelSpecificSettings = pluginsHelper.FindAndDeserializeSettingsInChannel(plugDef2.PluginType.GUID, this._chDef);
							byte[] array;
							// A missing key and a key holding null, such as one added by the
							// Checked handler, both leave generalSettings null.
							if (this._cmnConf.PluginSettings.TryGetValue(plugDef2.PluginType.GUID, out array) && null != array)
							{
								MemoryStream serialized = new MemoryStream(array);
								pluginSettings.generalSettings = SerializationHelper.Deserialize<object>(serialized);
							}
						}
						catch (Exception ex)
						{
							ErrorLogger.LogException(ex, deserializeErr);
						}
						ChannelStreamTypes channelStreamType;
						// Picks the stream the plugin sees. With no alternative stream it is
						// always Main. With an alternative stream it is Main only when
						// AnalyseStreamType is Main, and Alternative otherwise.
						if (this._chDef.UseAlternativeStream)
						{
							channelStreamType = ((StreamTypes.Main == this._chDef.AnalyseStreamType) ? ChannelStreamTypes.Main : ChannelStreamTypes.Alternative);
						}
						else
						{
							channelStreamType = ChannelStreamTypes.Main;
						}
						SecServer secServer = this._cmnConf.GetServerByChannel(this._chDef.Id);
						string url;
						// Starts with empty credentials, which are used when no configurator
						// server info is present.
						AuthInfo authInfo = AuthInfo.CreateFromStrings("", "");
						// Uses the configurator's own address when the channel has no assigned
						// server or belongs to the configurator's server. Otherwise the URL comes
						// from the common config for this channel.
						if (this._configuratorServerInfo != null && (null == secServer || secServer.Id == this._configuratorServerInfo.ServerId))
						{
							url = ServerUrlHelper.GetServerUrl(this._configuratorServerInfo.credentials.Address, this._configuratorServerInfo.credentials.Port);
						}
						else
						{
							url = this._cmnConf.GetServerUrlByChannelId(this._chDef.Id);
						}
						if (this._configuratorServerInfo != null)
						{
							authInfo = this._configuratorServerInfo.credentials.ToAuthInfo();
						}
						HostChannelInfo info = new HostChannelInfo(this._chDef, this._cmnConf.ChannelsConfig.RootSecObject);
						SettingsHost settingsHost = new SettingsHost(url, authInfo, plugDef2.PluginType.GUID, info, this._cmnConf);
						DecodingConsumerInfo consumerInfo = new DecodingConsumerInfo(settingsHost.Id, VideoRequiredTypes.Decoded, 1)
						{
							DecodingParameters = 
							{
								AdditionalDecodingInfo = this._chDef.GetAdditionalDecodingInfo()
							}
						};
						FrameDecodingManager frameDecodingService = ConfiguratorMain.FrameDecodingService;
						// The distributor is disposed when SetSettings returns, so the plugin may
						// use the frame feed only while its settings call is running.
						using (AsyncFrameDistributor distributor = frameDecodingService.CreateCpuAsyncDistributor(this.CurChannel, channelStreamType, consumerInfo))
						{
							settingsHost.SetAsyncDistributor(distributor);
							// If the type is neither a VideoAnalyst subclass nor an
							// IVideoAnalystClient, the loaded settings pass through unchanged and
							// are written back as they were read.
							PluginSettings pluginSettings2 = pluginSettings;
							if (plugDef2.PluginType.IsSubclassOf(typeof(VideoAnalyst)))
							{
								VideoAnalyst videoAnalyst = (VideoAnalyst)Activator.CreateInstance(plugDef2.PluginType);
								pluginSettings2 = videoAnalyst.SetSettings(this._chDef.Id, settingsHost, pluginSettings);
							}
							// A type matching both checks is instantiated twice, and the
							// IVideoAnalystClient result replaces the VideoAnalyst result.
							if (plugDef2.PluginType.GetInterfaces().Contains(typeof(IVideoAnalystClient)))
							{
								IVideoAnalystClient videoAnalystClient = (IVideoAnalystClient)Activator.CreateInstance(plugDef2.PluginType);
								pluginSettings2 = videoAnalystClient.SetSettings(this._chDef.Id, settingsHost, pluginSettings, frameDecodingService);
							}
							try
							{
								// Null settings returned by the plugin delete the stored entry
								// instead of storing null. A later Checked event re-adds the key
								// with null.
								if (null != pluginSettings2.channelSpecificSettings)
								{
									MemoryStream memoryStream = new MemoryStream();
									SerializationHelper.Serialize(memoryStream, pluginSettings2.channelSpecificSettings);
									if (this._chDef.AnalystsSettings.ContainsKey(plugDef2.PluginType.GUID))
									{
										this._chDef.AnalystsSettings[plugDef2.PluginType.GUID] = memoryStream.ToArray();
									}
									else
									{
										this._chDef.AnalystsSettings.Add(plugDef2.PluginType.GUID, memoryStream.ToArray());
									}
								}
								else
								{
									this._chDef.AnalystsSettings.Remove(plugDef2.PluginType.GUID);
								}
								// General settings follow the same rule in the common config:
								// non-null values are serialized and stored, null removes the key.
								if (null != pluginSettings2.generalSettings)
								{
									MemoryStream memoryStream = new MemoryStream();
									SerializationHelper.Serialize(memoryStream, pluginSettings2.generalSettings);
									if (this._cmnConf.PluginSettings.ContainsKey(plugDef2.PluginType.GUID))
									{
										this._cmnConf.PluginSettings[plugDef2.PluginType.GUID] = memoryStream.ToArray();
									}
									else
									{
										this._cmnConf.PluginSettings.Add(plugDef2.PluginType.GUID, memoryStream.ToArray());
									}
								}
								else
								{
									this._cmnConf.PluginSettings.Remove(plugDef2.PluginType.GUID);
								}
							}
							catch (Exception ex2)
							{
								ErrorLogger.LogException(ex2, serializeErr);
							}
						}
					}
				};
			}
			stackPanel.Children.Add(checkBox);
			// Puts the clear button right after the settings button.
			if (null != button)
			{
				stackPanel.Children.Add(button);
				stackPanel.Children.Add(button2);
			}
			listBoxItem.Content = stackPanel;
			this.LbAnalystList.Items.Add(listBoxItem);
		}

		/// <summary>
		/// Builds the clear button for plugDef, visible only while sourceCheckBox is checked.
		/// </summary>
		private Button CreateClearSettingsButton(PluginDefinition plugDef, CheckBox sourceCheckBox)
		{
			Button button = new Button
			{
				Margin = new Thickness(2.0, 2.0, 0.0, 2.0)
			};
			Image image = new Image
			{
				Source = new ImageSourceConverter().ConvertFromString("pack://application:,,,/Images/Clear.png") as ImageSource
			};
			button.Width = 20.0;
			button.Height = 20.0;
			button.Content = image;
			button.Tag = plugDef;
			button.ToolTip = ChannelSettingsEditorStrings.ClearSettingsButtonHint;
			button.HorizontalAlignment = HorizontalAlignment.Left;
			Binding binding = new Binding
			{
				Source = sourceCheckBox,
				Mode = BindingMode.TwoWay,
				Path = new PropertyPath("IsChecked", new object[0]),
				Converter = new BoolToVisibilityConverter()
			};
			button.SetBinding(UIElement.VisibilityProperty, binding);
			// Clearing affects only the channel-specific settings. The general settings in the
			// common config are kept.
			button.Click += delegate(object sender, RoutedEventArgs evargs)
			{
				if (null != this._chDef)
				{
					PluginDefinition s1 = (PluginDefinition)((Button)sender).Tag;
					TextBlock textBlock = new TextBlock
					{
						Text = ChannelSettingsEditorStrings.ClearSettingsDialogText,
						HorizontalAlignment = HorizontalAlignment.Center,
						Padding = new Thickness(10.0)
					};
					DialogWindow dialogWindow = new DialogWindow(this, ChannelSettingsEditorStrings.ClearSettingsButtonCaption, textBlock);
					bool? dialogResult = dialogWindow.ShowDialog();
					// Ends up true only when ShowDialog returns true. For example, a null result
					// gives true from GetValueOrDefault but fails the null check, and false fails
					// the first check.
					bool valueOrDefault = dialogResult.GetValueOrDefault(true);
					if (valueOrDefault && null != dialogResult)
					{
						this._chDef.AnalystsSettings.Remove(s1.PluginType.GUID);
					}
				}
			};
			return button;
		}

		/// <summary>
		/// Only reads the Text of the IP and login boxes and discards both values. It is called
		/// before the modification check in ShowChangedStreamSettingsWarningIsShould.
		/// </summary>
		private void UpdateTextBindings()
		{
			_ = this.TbIp.Text;
			_ = this.TpLogin.Text;
		}

		/// <summary>
		/// Fields are set before SetAnalyzeSettingsVisibility, which reads _configuratorServerInfo.
		/// ShowChangedStreamSettingsWarningIsShould reads _behaviour, so it also depends on this
		/// call.
		/// </summary>
		public void Initialize(CommonConfig commonConfig, ConfiguratorServerInfo configuratorServerInfo)
		{
			this._cmnConf = commonConfig;
			this._behaviour = ConfiguratorMain.ConfiguratorBehaviour;
			this.StcTasks.CommonCfg = this._cmnConf;
			this._configuratorServerInfo = configuratorServerInfo;
			this.SetAnalyzeSettingsVisibility();
		}

		/// <summary>
		/// Only hides controls. Nothing here makes them visible again, so it affects the editor
		/// only when the edition lacks analysis support.
		/// </summary>
		private void SetAnalyzeSettingsVisibility()
		{
			if (!BrirarelEditionCapabilities.IsSupportAnalyze(this._configuratorServerInfo.BrirarelEdition))
			{
				this.WpFaceDetector.Visibility = Visibility.Collapsed;
				this.WpFaceDetectorSettings.Visibility = Visibility.Collapsed;
				this.WpInteractiveSearch.Visibility = Visibility.Collapsed;
				this.SpIndexMotionObject.Visibility = Visibility.Collapsed;
				this.CbPerspectiveEditor.Visibility = Visibility.Collapsed;
				this.WpPerspectiveSettings.Visibility = Visibility.Collapsed;
				this.SepPerspective.Visibility = Visibility.Collapsed;
				this.SepFaceDetector.Visibility = Visibility.Collapsed;
				this.WpSoundDetector.Visibility = Visibility.Collapsed;
				this.SepSoundDetector.Visibility = Visibility.Collapsed;
				this.SepMotionDetector.Visibility = Visibility.Collapsed;
				this.SepIndexMotionObject.Visibility = Visibility.Collapsed;
				this.WpUseAnalystsPlugins.Visibility = Visibility.Collapsed;
				this.GbUseAnalystsPlugins.Visibility = Visibility.Collapsed;
				this.ExpEventProcessorsSettings.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Returns false whenever warnings are suppressed, the static don't-show-again flag is set,
		/// no channel or state is loaded, or the channel is disabled. A pending notice that the
		/// alternative resolution exceeds the main one always returns true. Otherwise it returns
		/// true only for modified settings where some used stream is still untested.
		/// </summary>
		public bool ShowChangedStreamSettingsWarningIsShould()
		{
			if (this._behaviour.SuppressWarningsInChannelSettingsEditor || this._disableConfiguratorWarnings)
			{
				return false;
			}
			if (ChannelSettingsEditor.ShowChangedStreamSettingsWarningDontShowAgain || null == this._chDef || null == this._chState)
			{
				return false;
			}
			this.UpdateTextBindings();
			if (this._chDef.IsDisabled)
			{
				return false;
			}
			bool isModified = this._chState.IsModified(this._chDef);
			// Checked before the modification test, so this notice is shown even for unmodified
			// settings.
			if (this._chState.IsAltResolutionBiggerThanMain && this._chState.IsAltResolutionBiggerThanMainCanShow && !this._chState.IsAltResolutionBiggerThanMainShowed)
			{
				return true;
			}
			if (isModified)
			{
				// Has a side effect: a stream whose preview has decoded any frame is marked tested
				// for good. For example, with the main preview decoded and an alternative stream
				// in use whose preview is null, IsTestedMain becomes true, allStreamsTested stays
				// false, and the method returns true.
				bool allStreamsTested = true;
				if (!this._chState.IsTestedMain)
				{
					if (null != this._channelMainPreview && this._channelMainPreview.VideoFrameViewer.ViewerStatisticHolder.IsDecodedAnyFrame)
					{
						this._chState.IsTestedMain = true;
					}
					else
					{
						allStreamsTested = false;
					}
				}
				// The alternative stream counts only when the channel uses it. Otherwise testing
				// the main stream is enough.
				if (this._chDef.UseAlternativeStream && !this._chState.IsTestedAlternative)
				{
					if (null != this._channelAltPreview && this._channelAltPreview.VideoFrameViewer.ViewerStatisticHolder.IsDecodedAnyFrame)
					{
						this._chState.IsTestedAlternative = true;
					}
					else
					{
						allStreamsTested = false;
					}
				}
				if (allStreamsTested)
				{
					isModified = false;
				}
			}
			if (isModified)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Rebuilds the change-tracking state from the current definition, so existing edits count
		/// as the new unmodified baseline.
		/// </summary>
		public void ShowChangedStreamWarningReset()
		{
			if (null != this._chDef)
			{
				this._chState.Reset(this._chDef);
			}
		}

		private void ConnectionSettingToolTipQueryStreamBtnClick(object sender, RoutedEventArgs e)
		{
			try
			{
				// Read before anything below changes the state, so the later branch sees whether
				// the notice was pending when the button was clicked.
				bool altResolutionNoticePending = this._chState != null && this._chState.IsAltResolutionBiggerThanMain && this._chState.IsAltResolutionBiggerThanMainCanShow && !this._chState.IsAltResolutionBiggerThanMainShowed;
				this._allowShowImportantTooltips = true;
				if (null != this.MainStackPanel && !this.MainStackPanel.IsEnabled)
				{
					this.MainStackPanel.IsEnabled = true;
				}
				// Lets the parent channels editor show the warning again after it was locked while
				// this tooltip was open.
				AncestorHelper.FindAncestor<ChannelsConfigEditor>(this)?.ShowChangedStreamSettingsWarningUnlock();
				if (null != this.ConnectionSettingToolTip && this.ConnectionSettingToolTip.Visibility == Visibility.Visible)
				{
					this.ConnectionSettingToolTip.Visibility = Visibility.Collapsed;
				}
				// Same tested-stream marking as in ShowChangedStreamSettingsWarningIsShould, so a
				// stream that has decoded a frame stays counted as tested.
				bool allStreamsTested = true;
				if (this._chState != null && !this._chState.IsTestedMain)
				{
					if (null != this._channelMainPreview && this._channelMainPreview.VideoFrameViewer.ViewerStatisticHolder.IsDecodedAnyFrame)
					{
						this._chState.IsTestedMain = true;
					}
					else
					{
						allStreamsTested = false;
					}
				}
				if (this._chState != null && this._chDef.UseAlternativeStream && !this._chState.IsTestedAlternative)
				{
					if (null != this._channelAltPreview && this._channelAltPreview.VideoFrameViewer.ViewerStatisticHolder.IsDecodedAnyFrame)
					{
						this._chState.IsTestedAlternative = true;
					}
					else
					{
						allStreamsTested = false;
					}
				}
				// A pending resolution notice or fully tested streams mark the notice as shown and
				// reset the baseline. Otherwise the state records that the warning was shown, and
				// the untested changes keep counting as modified.
				if (altResolutionNoticePending || allStreamsTested)
				{
					if (this._chState != null)
					{
						this._chState.IsAltResolutionBiggerThanMainShowed = true;
					}
					this.ShowChangedStreamWarningReset();
				}
				else
				{
					this._chState.IsShowedWarning = true;
				}
				DispatcherTimer closeTooltipTimer = this._closeTooltipTimer;
				if (closeTooltipTimer != null)
				{
					closeTooltipTimer.Stop();
				}
				// Runs after the state update, so the stream query starts with the warning already
				// handled. Any exception in this handler is logged and not rethrown.
				this.bStreamQuery_Click(this, new RoutedEventArgs());
				if (this.BStreamQuery.Focusable)
				{
					this.BStreamQuery.Focus();
				}
			}
			catch (Exception exception)
			{
				ErrorLogger.LogException(exception, "fddkfvmdkfmdkdv");
			}
		}

		/// <summary>
		/// Queues ShowChangedStreamSettingsWarning on the application dispatcher and returns right
		/// away, so the warning appears after the current UI work has finished.
		/// </summary>
		public void ShowChangedStreamSettingsWarningBeginInvoke()
		{
			Action method = new Action(this.ShowChangedStreamSettingsWarning);
			Application.Current.Dispatcher.BeginInvoke(method, new object[0]);
		}
	}
}
