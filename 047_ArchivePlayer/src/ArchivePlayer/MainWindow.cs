/*
 * Provides a WPF window that loads video archives from folders the user picks, merges older
 * header-based archive files and newer media-folder archives into one shared LocalArchive, and
 * plays back a chosen channel in ArcViewer. A change of folder selection runs
 * FoldersSelectionChanged, which clears state, runs LoadOldArchive and then LoadNewArchive, shows
 * the overall time range, refreshes the index and refills the channel lists. Picking a channel
 * runs FindAction, which works out that channel's time range and moves the viewer to it. The
 * static _archive and _selectedArchiveChannelType are the shared state, exposed to other code
 * through the static getters. A timer closes idle archive files every 30 seconds, and closing the
 * window stops the archive and terminates the application.
 */
namespace ArchivePlayer
{
	public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
	{
		/// <summary>
		/// Composite format for every displayed time: day.month.year, then 24-hour time with
		/// milliseconds; callers call ToLocalTime before formatting.
		/// </summary>
		private const string DateTimeFormat = "{0:dd.MM.yyyy HH:mm:ss.fff}";

		private readonly IFrameDecodingService _frameDecodingService;
		private readonly IArchiveIntervalsProvider _archiveIntervalsProvider;
		private readonly IArchiveFramesReceiverFabric _archiveFramesReceiverFabric;
		private readonly IAppTerminator _appTerminator;
		private readonly Gardalor.Config.ICommonConfigReader _commonConfigReader;
		private readonly Gardalor.Config.IChannelsConfigReader _channelsConfigReader;
		private readonly Gardalor.Config.IMultiServerConfigReader _multiServerConfigReader;
		private readonly Gardalor.GUI.Security.DigitalSignature.IDigitalSignatureService _digitalSignatureService;
		private readonly GUISDK.IUserInteractiveService _userInteractiveService;
		private readonly ITimeZoneSettingsProvider _timeZoneSettingsProvider;
		private readonly GUISDK.GuiEngine.IWindowPresenter _windowPresenter;
		private readonly Gardalor.GUI.Common.ClientConfig.IClientConfigsProvider _clientConfigsProvider;
		private readonly Gardalor.GUI.IArchiveExportService _archiveExportService;
		/// <summary>
		/// The old-format folder is the new-format folder name plus a "files" subfolder; both are
		/// joined to each drive root in SelectDefaultFoldersButton_Click.
		/// </summary>
		private readonly string _oldArchiveFolder = System.IO.Path.Combine(ArchivePaths.GetArchiveFolderName(), "files");
		private readonly string _newArchiveFolder = ArchivePaths.GetArchiveFolderName();
		/// <summary>
		/// Runs only while the window is open; the constructor starts it and Window_Closed stops it
		/// before stopping the archive.
		/// </summary>
		private readonly System.Windows.Threading.DispatcherTimer _closeFiesTimer = new System.Windows.Threading.DispatcherTimer();
		/// <summary>
		/// Set when LoadOldArchive registers at least one usable old-format file, reset by Clear,
		/// and passed as the last argument of InitializeNewArchive.
		/// </summary>
		private bool _hasOldArchive;
		/// <summary>
		/// Overall time range of all loaded data, widened by both loaders and reset to null by
		/// Clear; null means no range was found.
		/// </summary>
		private System.Nullable<System.DateTime> _startTime;
		private System.Nullable<System.DateTime> _finishTime;
		/// <summary>
		/// Static, so GetArchiveReader can hand it out without a window instance; Clear stops it
		/// and sets it to null, so a reader obtained earlier may refer to a stopped archive.
		/// </summary>
		private static LocalArchive _archive;
		/// <summary>
		/// Chooses which index channels are listed and, after conversion, which new-archive type
		/// FindAction queries.
		/// </summary>
		private static Gardalor.Archiving.ArchiveChannelType _selectedArchiveChannelType;

		/// <summary>
		/// Returns null while no folders are loaded or after Clear.
		/// </summary>
		public static IArchiveReader GetArchiveReader()
		{
			return _archive;
		}

		public static Gardalor.Archiving.ArchiveChannelType GetArchiveType()
		{
			return _selectedArchiveChannelType;
		}

		/// <summary>
		/// Only the first six dependencies are checked for null; the rest are stored as given.
		/// </summary>
		public MainWindow(IFrameDecodingService frameDecodingService, IArchiveIntervalsProvider archiveIntervalsProvider, IArchiveFramesReceiverFabric archiveFramesReceiverFabric, IAppTerminator appTerminator, Gardalor.Config.ICommonConfigReader commonConfigReader, Gardalor.Config.IChannelsConfigReader channelsConfigReader, Gardalor.Config.IMultiServerConfigReader multiServerConfigReader, GUISDK.IUserInteractiveService userInteractiveService, ITimeZoneSettingsProvider timeZoneSettingsProvider, GUISDK.GuiEngine.IWindowPresenter windowPresenter, Gardalor.GUI.Common.ClientConfig.IClientConfigsProvider clientConfigsProvider, Gardalor.GUI.Security.DigitalSignature.IDigitalSignatureService digitalSignatureService, Gardalor.GUI.IArchiveExportService archiveExportService)
		{
			if (frameDecodingService == null)
			{
				throw new System.ArgumentNullException("frameDecodingService");
			}
			if (archiveIntervalsProvider == null)
			{
				throw new System.ArgumentNullException("archiveIntervalsProvider");
			}
			if (archiveFramesReceiverFabric == null)
			{
				throw new System.ArgumentNullException("archiveFramesReceiverFabric");
			}
			if (commonConfigReader == null)
			{
				throw new System.ArgumentNullException("commonConfigReader");
			}
			if (channelsConfigReader == null)
			{
				throw new System.ArgumentNullException("channelsConfigReader");
			}
			if (multiServerConfigReader == null)
			{
				throw new System.ArgumentNullException("multiServerConfigReader");
			}
			_channelsConfigReader = channelsConfigReader;
			_multiServerConfigReader = multiServerConfigReader;
			_frameDecodingService = frameDecodingService;
			_archiveIntervalsProvider = archiveIntervalsProvider;
			_archiveFramesReceiverFabric = archiveFramesReceiverFabric;
			_appTerminator = appTerminator;
			_commonConfigReader = commonConfigReader;
			_userInteractiveService = userInteractiveService;
			_timeZoneSettingsProvider = timeZoneSettingsProvider;
			_windowPresenter = windowPresenter;
			_clientConfigsProvider = clientConfigsProvider;
			_digitalSignatureService = digitalSignatureService;
			_archiveExportService = archiveExportService;
			InitializeComponent();
			// The handler logs and marks every dispatcher exception handled, so an error in a UI
			// handler does not end the process.
			System.Windows.Application.Current.DispatcherUnhandledException += Current_DispatcherUnhandledException;

			// Item order must match the index mapping in
			// ArchiveChannelsTypeComboBox_SelectionChanged: 0 Main, 1 Reserve, 2 SdCard, 3
			// Duplicate, 4 Others.
			ArchiveChannelsTypeComboBox.Items.Clear();
			ArchiveChannelsTypeComboBox.Items.Add(Localization.Strings.SelvoTra.MainWindow.ChannelsTypeMain);
			ArchiveChannelsTypeComboBox.Items.Add(Localization.Strings.SelvoTra.MainWindow.ChannelsTypeReserved);
			ArchiveChannelsTypeComboBox.Items.Add(Localization.Strings.SelvoTra.MainWindow.ChannelsTypeSdCards);
			ArchiveChannelsTypeComboBox.Items.Add(Localization.Strings.SelvoTra.MainWindow.ChannelsTypeDuplicate);
			ArchiveChannelsTypeComboBox.Items.Add(Localization.Strings.SelvoTra.MainWindow.ChannelsTypeOthers);
			ArchiveChannelsTypeComboBox.SelectedIndex = 0;

			// Viewer runs in archive mode with no timeline and with save, print and context menu
			// enabled.
			Gardalor.GUI.ArchiveViewerSettings settings = new Gardalor.GUI.ArchiveViewerSettings(new ArchiveFramesReceiverProvider(archiveFramesReceiverFabric, _channelsConfigReader, _multiServerConfigReader, null, null), _archiveIntervalsProvider)
			{
				DisplayMode = Gardalor.GUI.ChannelDisplayModes.Archive,
				NeedShowTimeline = false,
				IsSaveBtnVisible = true,
				IsPrintBtnVisible = true,
				UseContextMenu = true
			};
			ArcViewer.ApplySettings(settings);

			// The selector reports its folder count on every change, which rebuilds the archive
			// from scratch.
			folderSelector.OnStatusChanged = FoldersSelectionChanged;

			_closeFiesTimer.Tick += closeFiesTimer_Tick;
			_closeFiesTimer.Interval = new System.TimeSpan(0, 0, 30);
			_closeFiesTimer.Start();
		}

		/// <summary>
		/// Exceptions are logged and swallowed so the timer keeps ticking.
		/// </summary>
		private void closeFiesTimer_Tick(object sender, System.EventArgs e)
		{
			try
			{
				if (_archive != null)
				{
					_archive.CloseIdleFiles(false);
				}
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ex, "");
			}
		}

		private void Current_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
		{
			Logger.LogException(e.Exception, "");
			// Setting Handled stops WPF from treating the exception as fatal.
			e.Handled = true;
		}

		private void ArchiveChannelsComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			FindAction();
		}

		/// <summary>
		/// Resets the UI, the time range and the archive before a reload; _hasOldArchive is cleared
		/// so the next LoadOldArchive decides it again.
		/// </summary>
		private void Clear()
		{
			ArchiveChannelsComboBox.Items.Clear();
			FromTimeFileTextBox.Text = "";
			ToTimeFileTextBox.Text = "";
			FromTimeTextBox.Text = "";
			ToTimeTextBox.Text = "";
			ArcViewer.ClearViewer();
			_startTime = null;
			_finishTime = null;
			if (_archive != null)
			{
				_archive.Stop(2000);
			}
			_archive = null;
			_hasOldArchive = false;
		}

		/// <summary>
		/// With fewer than one folder, the window stays cleared; the finally block still refreshes
		/// the common config and the channel list, which empties them when _archive is null, even
		/// if loading threw.
		/// </summary>
		private void FoldersSelectionChanged(int foldersCount)
		{
			try
			{
				Clear();
				if (foldersCount < 1)
				{
					return;
				}
				LoadArchive();
				if (_startTime.HasValue)
				{
					FromTimeFileTextBox.Text = string.Format(DateTimeFormat, _startTime.Value.ToLocalTime());
				}
				if (_finishTime.HasValue)
				{
					ToTimeFileTextBox.Text = string.Format(DateTimeFormat, _finishTime.Value.ToLocalTime());
				}
				if (_archive != null)
				{
					// Runs after both loaders so the index sees the channels and files that both
					// of them added.
					_archive.Index.Refresh();
				}
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ex, "");
			}
			finally
			{
				FillArchiveChannels();
			}
		}

		/// <summary>
		/// Order matters: LoadOldArchive may create _archive and sets _hasOldArchive, and both are
		/// used by LoadNewArchive; InitializeLocalArchive creates the archive only when it is null,
		/// so the second call reuses it.
		/// </summary>
		private void LoadArchive()
		{
			LoadOldArchive();
			LoadNewArchive();
		}

		/// <summary>
		/// Only folders with a "media" subfolder count as new-format, and each must hold a readable
		/// ArchiveLogicDrive.xml; failures are logged and that folder is skipped. _archive exists
		/// after this method even when no folder qualifies, because InitializeLocalArchive is
		/// always called.
		/// </summary>
		private void LoadNewArchive()
		{
			System.Collections.Generic.List<string> archiveFolders = new System.Collections.Generic.List<string>();
			foreach (string folder in folderSelector.Folders)
			{
				if (System.IO.Directory.Exists(System.IO.Path.Combine(folder, "media")))
				{
					archiveFolders.Add(folder);
				}
			}

			System.Collections.Generic.List<Gardalor.Config.ArchiveDriveSettings> drives = new System.Collections.Generic.List<Gardalor.Config.ArchiveDriveSettings>();
			if (archiveFolders.Count > 0)
			{
				foreach (string folder in archiveFolders)
				{
					// configPath is declared outside the try so the log message can name the file
					// that failed.
					string configPath = string.Empty;
					try
					{
						configPath = System.IO.Path.Combine(folder, "ArchiveLogicDrive.xml");
						Gardalor.Archiving.ArchiveLogicDriveConfig driveConfig = Gardalor.Archiving.ArchiveLogicDriveConfig.Deserialize(configPath, configPath);
						// For folder "D:\Arc", DriveName is "D:\" and Path is "Arc", because
						// Substring(3) drops the first three characters; the size limits are zero.
						Gardalor.Config.ArchiveDriveSettings driveSettings = new Gardalor.Config.ArchiveDriveSettings
						{
							DriveId = driveConfig.ArchiveLogicDriveId,
							DriveName = System.IO.Path.GetPathRoot(configPath),
							Path = folder.Substring(3),
							DriveStatus = Gardalor.Config.ArchiveDriveStatus.Normal,
							DriveType = System.IO.DriveType.Fixed,
							EmergencyDrive = false,
							EnableDatabaseOnDrive = false,
							EnableArchiveOnDrive = true,
							MaxArchiveSize = 0,
							MinFreeSpace = 0
						};
						drives.Add(driveSettings);
					}
					catch (System.Exception ex)
					{
						Logger.LogException(ex, string.Format("Unsuccessful attempt to read configuration {0}", configPath));
					}
				}
			}

			// A fresh config with a new GUID is made on each call, even when _archive was created
			// earlier by LoadOldArchive; this config goes to both the max hole resolver and
			// InitializeNewArchive.
			Gardalor.Archiving.ArchiveConfig archiveConfig = InitializeLocalArchive();
			SelvoTra.ArchivePlayerMaxHoleResolver maxHoleResolver = new SelvoTra.ArchivePlayerMaxHoleResolver(archiveConfig);
			_archive.InitializeNewArchive(archiveConfig, drives, maxHoleResolver, 16777216L, true, _hasOldArchive);

			// Registers each new-format channel in the shared index under its stored name, or
			// under its GUID when it has none, with its converted channel type.
			foreach (NewArchiveChannel channel in _archive.GetNewArchive().GetChannels())
			{
				System.Guid srcId = channel.SrcId;
				string channelName = GetChannelNameNewArchvie(srcId);
				_archive.Index.AddChannel(srcId, channelName, ConvertArchiveTypeToArchiveChannelType(channel.ArchiveType));
			}

			System.Nullable<System.DateTime> newStartTime = _archive.GetNewArchive().GetStartTime();
			System.Nullable<System.DateTime> newFinishTime = _archive.GetNewArchive().GetFinishTime();
			// The start is replaced only by an earlier time. If old files gave 10:00 and the new
			// archive gives 09:30, the result is 09:30. A MinValue start is ignored unless no
			// start was set yet.
			if (newStartTime.HasValue && (!_startTime.HasValue || (_startTime.Value > newStartTime.Value && newStartTime.Value != System.DateTime.MinValue)))
			{
				_startTime = newStartTime;
			}
			// The finish is replaced only by a later time, and a MaxValue finish is ignored unless
			// no finish was set yet.
			if (newFinishTime.HasValue && (!_finishTime.HasValue || (_finishTime.Value < newFinishTime.Value && newFinishTime.Value != System.DateTime.MaxValue)))
			{
				_finishTime = newFinishTime;
			}
		}

		/// <summary>
		/// Any type not listed maps to Other.
		/// </summary>
		public static Gardalor.Archiving.ArchiveChannelType ConvertArchiveTypeToArchiveChannelType(Gardalor.NewArchive.ArchiveTypes archiveType)
		{
			if (archiveType == Gardalor.NewArchive.ArchiveTypes.Main)
			{
				return Gardalor.Archiving.ArchiveChannelType.Main;
			}
			if (archiveType == Gardalor.NewArchive.ArchiveTypes.Reserve)
			{
				return Gardalor.Archiving.ArchiveChannelType.Reserve;
			}
			if (archiveType == Gardalor.NewArchive.ArchiveTypes.SdCard)
			{
				return Gardalor.Archiving.ArchiveChannelType.SdCard;
			}
			if (archiveType == Gardalor.NewArchive.ArchiveTypes.Duplicate)
			{
				return Gardalor.Archiving.ArchiveChannelType.Duplicate;
			}
			return Gardalor.Archiving.ArchiveChannelType.Other;
		}

		/// <summary>
		/// Other and any type not listed map to Main, so Other does not map back to itself.
		/// </summary>
		public static Gardalor.NewArchive.ArchiveTypes ConvertArchiveChannelTypeToArchiveType(Gardalor.Archiving.ArchiveChannelType archiveType)
		{
			if (archiveType == Gardalor.Archiving.ArchiveChannelType.Main)
			{
				return Gardalor.NewArchive.ArchiveTypes.Main;
			}
			if (archiveType == Gardalor.Archiving.ArchiveChannelType.Reserve)
			{
				return Gardalor.NewArchive.ArchiveTypes.Reserve;
			}
			if (archiveType == Gardalor.Archiving.ArchiveChannelType.SdCard)
			{
				return Gardalor.NewArchive.ArchiveTypes.SdCard;
			}
			if (archiveType == Gardalor.Archiving.ArchiveChannelType.Duplicate)
			{
				return Gardalor.NewArchive.ArchiveTypes.Duplicate;
			}
			return Gardalor.NewArchive.ArchiveTypes.Main;
		}

		/// <summary>
		/// Creates _archive with the default ring only once; the returned config is new on every
		/// call either way.
		/// </summary>
		private Gardalor.Archiving.ArchiveConfig InitializeLocalArchive()
		{
			Gardalor.Archiving.ArchiveConfig archiveConfig = new Gardalor.Archiving.ArchiveConfig("", System.Guid.NewGuid());
			if (_archive == null)
			{
				_archive = new LocalArchive(archiveConfig, false, ArchiveContext.GetInstance().GetSettings(), _frameDecodingService, _commonConfigReader);
				_archive.AddRing(LocalArchive.DefaultRingId, false);
			}
			return archiveConfig;
		}

		/// <summary>
		/// Scans the top-level files of each folder and treats only extensionless files as headers.
		/// A file is skipped when its header can't be read, its id is empty, it has no size or it
		/// has no MinDateTime. The inner try isolates one file and the outer try isolates one
		/// folder, for example when GetFiles throws.
		/// </summary>
		private void LoadOldArchive()
		{
			// These are reused and overwritten by each TryReadFileHeader call.
			System.Guid fileId = default(System.Guid);
			System.Nullable<long> fileSize = null;
			Gardalor.Archiving.ArchiveFileHeader header = null;
			foreach (string folder in folderSelector.Folders)
			{
				try
				{
					foreach (string filePath in System.IO.Directory.GetFiles(folder))
					{
						try
						{
							if (!string.IsNullOrEmpty(System.IO.Path.GetExtension(filePath)))
							{
								continue;
							}
							if (!ArchiveFile.TryReadFileHeader(filePath, out fileId, out fileSize, out header) || fileId == System.Guid.Empty || !fileSize.HasValue || header == null)
							{
								continue;
							}
							if (!header.MinDateTime.HasValue)
							{
								continue;
							}

							// If header.MaxDateTime is null, the lifted comparison is false and
							// _finishTime is kept; an unset _finishTime takes the header value,
							// even when that value is null.
							if (!_startTime.HasValue || _startTime.Value > header.MinDateTime)
							{
								_startTime = header.MinDateTime;
							}
							if (!_finishTime.HasValue || _finishTime.Value < header.MaxDateTime)
							{
								_finishTime = header.MaxDateTime;
							}
							// The archive is created lazily on the first usable file.
							if (_archive == null)
							{
								InitializeLocalArchive();
							}
							_hasOldArchive = true;

							foreach (System.Guid channelId in header.ChannelsGuids)
							{
								try
								{
									Gardalor.Archiving.ArchiveFileHeaderItem headerItem = header.GetHeaderItem_THREAD_UNSAFE(channelId);
									if (headerItem == null)
									{
										continue;
									}
									// A header item with an empty SrcId is changed in place to use
									// its key GUID, so the index and later lookups use that id.
									if (headerItem.SrcId == System.Guid.Empty)
									{
										headerItem.SrcId = channelId;
									}
									// Blank header names are shown as the localized
									// unknown-channel name.
									_archive.Index.AddChannel(headerItem.SrcId, string.IsNullOrEmpty(headerItem.ChName) ? Localization.Strings.SelvoTra.MainWindow.UnknownChannelName : headerItem.ChName, headerItem.ArchiveChannelType);
									// The last video and sound frame times are recorded per source
									// together with this file's id.
									System.Nullable<System.DateTime> lastFrameTime = header.GetLastFrameDateTime(headerItem.SrcId, Gardalor.Archiving.FrameTypes.Video);
									if (lastFrameTime.HasValue)
									{
										_archive.Index.SetLastFrameDateTime(headerItem.SrcId, lastFrameTime.Value, fileId, Gardalor.Archiving.FrameTypes.Video);
									}
									lastFrameTime = header.GetLastFrameDateTime(headerItem.SrcId, Gardalor.Archiving.FrameTypes.Sound);
									if (lastFrameTime.HasValue)
									{
										_archive.Index.SetLastFrameDateTime(headerItem.SrcId, lastFrameTime.Value, fileId, Gardalor.Archiving.FrameTypes.Sound);
									}
								}
								catch (System.Exception ex)
								{
									Logger.LogException(ex, "");
								}
							}

							// The drive config is read two levels up: for "D:\Arc\files\abc" it is
							// "D:\Arc\ArchiveLogicDrive.xml"; its ring is forced to the default
							// ring, and each drive id is added only once.
							if (!_archive.Index.ContainsLogicDrive(header.LogicDriveId))
							{
								string driveConfigPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.IO.Path.GetDirectoryName(filePath)), "ArchiveLogicDrive.xml");
								Gardalor.Archiving.ArchiveLogicDriveConfig driveConfig = Gardalor.Archiving.ArchiveLogicDriveConfig.Deserialize(driveConfigPath, driveConfigPath);
								driveConfig.RingId = LocalArchive.DefaultRingId;
								_archive.AddLogicDrive(driveConfig, 0L, 0L, false, true, false);
							}
							// A file id already in the default ring is not added twice; the header
							// is attached to the index entry so FindAction and GetChannelName can
							// read its channel items without rereading the file.
							if (!_archive.Index.ContainsFile(LocalArchive.DefaultRingId, fileId))
							{
								ArchiveFile archiveFile = new ArchiveFile(fileId, System.IO.Path.GetFileName(filePath), System.IO.Path.GetDirectoryName(filePath), 1073741824L, false);
								_archive.AddFile(System.IO.Path.GetFileName(filePath), archiveFile.Id, LocalArchive.DefaultRingId, header.LogicDriveId, false, false, null, null);
								_archive.Index.GetFile(archiveFile.Id).Header = header;
							}
						}
						catch (System.Exception ex)
						{
							Logger.LogException(ex, "");
						}
					}
				}
				catch (System.Exception ex)
				{
					Logger.LogException(ex, "");
				}
			}
		}

		/// <summary>
		/// The common config is filled first, so it matches the channels about to be listed; the
		/// first channel is selected when any exist.
		/// </summary>
		private void FillArchiveChannels()
		{
			FillCommonConfig();
			ArchiveChannelsComboBox.Items.Clear();
			if (_archive == null)
			{
				return;
			}
			// A null result leaves the combobox empty.
			System.Collections.Generic.List<System.Guid> channels = _archive.Index.GetChannels(_selectedArchiveChannelType);
			if (channels != null)
			{
				foreach (System.Guid channelId in channels)
				{
					try
					{
						// Tag holds the channel GUID, which FindAction and ExportToAviBtn_Click
						// cast back to Guid.
						System.Windows.Controls.TextBlock item = new System.Windows.Controls.TextBlock
						{
							Text = _archive.Index.GetChannelName(channelId),
							Tag = channelId
						};
						ArchiveChannelsComboBox.Items.Add(item);
					}
					catch (System.Exception ex)
					{
						Logger.LogException(ex, "");
					}
				}
			}
			if (ArchiveChannelsComboBox.Items.Count > 0)
			{
				ArchiveChannelsComboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Replaces every security channel in the client common config with the archive's channels
		/// of the selected type. Existing channels are removed even when _archive is null, which
		/// leaves the config empty; the notification is raised once, after all channels are added.
		/// </summary>
		private void FillCommonConfig()
		{
			Gardalor.Config.CommonConfig commonConfig = _clientConfigsProvider.CommonConfig;
			Gardalor.Config.ChannelsConfig channelsConfig = commonConfig.ChannelsConfig;
			System.Collections.Generic.List<System.Guid> existingIds = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(channelsConfig.SecChannels, channel => channel.Id));
			channelsConfig.RemoveSecChannels(existingIds);
			if (_archive == null)
			{
				return;
			}
			foreach (System.Guid channelId in _archive.Index.GetChannels(_selectedArchiveChannelType))
			{
				// The name depends on ArcViewer.LastVideoComingFrameTime, through GetChannelName.
				string channelName = GetChannelName(channelId);
				Gardalor.Config.SecChannel secChannel = new Gardalor.Config.SecChannel
				{
					Id = channelId,
					Name = channelName,
					IsSoundOn = true,
					DevTypeId = System.Guid.Empty,
					MainStreamRotationMode = Gardalor.Config.RotationModes.None
				};
				channelsConfig.AddChannel(channelsConfig.RootSecObject, secChannel);
			}
			commonConfig.NotifyChannelsConfigChanged(null);
		}

		private void ClearArchiveWindow()
		{
			ArcViewer.ClearViewer();
		}

		/// <summary>
		/// Shows the earliest start and latest finish for the selected channel across the old index
		/// and the new archive. If an old-format file found at the start contains the channel, the
		/// viewer jumps to its first independent frame; otherwise the viewer is reinitialized and
		/// goes to the current time.
		/// </summary>
		private void FindAction()
		{
			if (_archive == null || ArchiveChannelsComboBox.Items.Count < 1)
			{
				ClearArchiveWindow();
				return;
			}
			System.Windows.FrameworkElement selectedItem = ArchiveChannelsComboBox.Items[ArchiveChannelsComboBox.SelectedIndex] as System.Windows.FrameworkElement;
			if (selectedItem == null)
			{
				return;
			}
			System.Guid channelId = (System.Guid)selectedItem.Tag;
			// The Other type is queried as Main here, because of the conversion.
			Gardalor.NewArchive.ArchiveTypes archiveType = ConvertArchiveChannelTypeToArchiveType(_selectedArchiveChannelType);

			System.Nullable<System.DateTime> fromTime = _archive.Index.GetFirstFrameDateTime(LocalArchive.DefaultRingId, channelId, Gardalor.Archiving.FrameTypes.Video);
			System.Nullable<System.DateTime> newFromTime = _archive.GetNewArchive().GetStartTime(channelId, archiveType, Gardalor.NewArchive.MediaTypes.Video);
			// If the old index gives 08:00 and the new archive gives 07:45, 07:45 is shown.
			if (newFromTime.HasValue && (!fromTime.HasValue || fromTime.Value > newFromTime.Value))
			{
				fromTime = newFromTime;
			}
			if (fromTime.HasValue)
			{
				FromTimeTextBox.Text = string.Format(DateTimeFormat, fromTime.Value.ToLocalTime());
			}

			System.Nullable<System.DateTime> toTime = _archive.Index.GetLastFrameDateTime(channelId, Gardalor.Archiving.FrameTypes.Video);
			System.Nullable<System.DateTime> newToTime = _archive.GetNewArchive().GetFinishTime(channelId, archiveType, Gardalor.NewArchive.MediaTypes.Video);
			if (newToTime.HasValue && (!toTime.HasValue || toTime.Value < newToTime.Value))
			{
				toTime = newToTime;
			}
			if (toTime.HasValue)
			{
				ToTimeTextBox.Text = string.Format(DateTimeFormat, toTime.Value.ToLocalTime());
			}

			// ArchiveDateTime.MinValue is used when no start is known.
			ArchiveFile archiveFile = _archive.Index.FindFile(LocalArchive.DefaultRingId, channelId, fromTime.HasValue ? fromTime.Value : ArchiveDateTime.MinValue, true, Gardalor.Archiving.FrameTypes.Video);
			if (archiveFile != null && archiveFile.Header != null && archiveFile.Header.ChannelsGuids.Contains(channelId))
			{
				Gardalor.Archiving.ArchiveFileHeaderItem headerItem = archiveFile.Header.GetHeaderItem_THREAD_UNSAFE(channelId);
				// The viewer moves only when the header item has both the position and the time of
				// its first independent frame; otherwise it is left unchanged.
				if (headerItem != null && headerItem.FirstIndependentFramePosition.HasValue && headerItem.FirstIndependentFrameDateTime.HasValue)
				{
					ArcViewer.GoToChannel(channelId, headerItem.FirstIndependentFrameDateTime.Value);
				}
			}
			else
			{
				Gardalor.GUI.PluginArchiveViewerInitParam initParam = new Gardalor.GUI.PluginArchiveViewerInitParam(_timeZoneSettingsProvider);
				ArcViewer.Initialize(initParam);
				ArcViewer.GoToChannel(channelId, System.DateTime.UtcNow);
			}
		}

		/// <summary>
		/// The timer is stopped before the archive, so a tick can't reach an archive that is
		/// stopping; Terminate runs even if the cleanup threw.
		/// </summary>
		private void Window_Closed(object sender, System.EventArgs e)
		{
			try
			{
				_closeFiesTimer.Stop();
				if (_archive != null)
				{
					_archive.Stop(2000);
				}
				ArcViewer.Dispose();
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ex, "");
			}
			_appTerminator.Terminate("");
		}

		private void ExportToAviBtn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			// When IsCorrect fails, the user sees its message and then the conversion error as
			// well.
			if (!IsCorrect() || _archive == null)
			{
				_userInteractiveService.ShowInfo(Localization.Strings.SelvoTra.MainWindow.ConvertationProcessError);
				return;
			}
			// Exports only the selected channel, starting from the viewer's last received video
			// frame time.
			System.Guid channelId = (System.Guid)((System.Windows.FrameworkElement)ArchiveChannelsComboBox.SelectedItem).Tag;
			System.Collections.Generic.List<System.Guid> channels = new System.Collections.Generic.List<System.Guid> { channelId };
			System.DateTime frameTime = ArcViewer.LastVideoComingFrameTime;
			_archiveExportService.Export(frameTime, channels);
		}

		/// <summary>
		/// Prefers the old-format header name when the file at the viewer's current frame time
		/// contains the channel and the index knows both its first and last video frame times.
		/// Otherwise it uses the new-archive name, and returns an empty string when neither source
		/// has the channel. _archive must not be null.
		/// </summary>
		private string GetChannelName(System.Guid channelId)
		{
			System.DateTime frameTime = ArcViewer.LastVideoComingFrameTime;
			ArchiveFile archiveFile = _archive.Index.FindFile(LocalArchive.DefaultRingId, channelId, frameTime, true, Gardalor.Archiving.FrameTypes.Video);
			bool hasOldArchiveName = archiveFile != null
				&& archiveFile.Header != null
				&& archiveFile.Header.ChannelsGuids.Contains(channelId)
				&& archiveFile.Header.GetHeaderItem_THREAD_UNSAFE(channelId) != null
				&& _archive.Index.GetFirstFrameDateTime(LocalArchive.DefaultRingId, channelId, Gardalor.Archiving.FrameTypes.Video).HasValue
				&& _archive.Index.GetLastFrameDateTime(channelId, Gardalor.Archiving.FrameTypes.Video).HasValue;
			if (hasOldArchiveName)
			{
				return archiveFile.Header.GetHeaderItem_THREAD_UNSAFE(channelId).ChName;
			}
			if (HasNewArchive(channelId))
			{
				return GetChannelNameNewArchvie(channelId);
			}
			return string.Empty;
		}

		private void ArchiveChannelsTypeComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			System.Windows.Controls.ComboBox comboBox = sender as System.Windows.Controls.ComboBox;
			if (comboBox == null)
			{
				return;
			}
			int selectedIndex = comboBox.SelectedIndex;
			// Any index outside 0–3, including -1 when nothing is selected, gives Other.
			if (selectedIndex == 0)
			{
				_selectedArchiveChannelType = Gardalor.Archiving.ArchiveChannelType.Main;
			}
			else if (selectedIndex == 1)
			{
				_selectedArchiveChannelType = Gardalor.Archiving.ArchiveChannelType.Reserve;
			}
			else if (selectedIndex == 2)
			{
				_selectedArchiveChannelType = Gardalor.Archiving.ArchiveChannelType.SdCard;
			}
			else if (selectedIndex == 3)
			{
				_selectedArchiveChannelType = Gardalor.Archiving.ArchiveChannelType.Duplicate;
			}
			else
			{
				_selectedArchiveChannelType = Gardalor.Archiving.ArchiveChannelType.Other;
			}
			if (_archive != null)
			{
				FillArchiveChannels();
			}
		}

		/// <summary>
		/// The dialog receives the whole archive, every channel regardless of the selected type,
		/// and the overall range, with ArchiveDateTime Min and Max used for missing bounds.
		/// </summary>
		private void BackupBtn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (!IsCorrect())
			{
				return;
			}
			SelvoTra.BackupWindow backupWindow = new SelvoTra.BackupWindow(_frameDecodingService, _archiveFramesReceiverFabric, _commonConfigReader, _channelsConfigReader, _multiServerConfigReader, _userInteractiveService, _timeZoneSettingsProvider, _archiveIntervalsProvider);
			backupWindow.Initialize(_archive, _archive.Index.GetChannels(), _startTime.HasValue ? _startTime.Value : ArchiveDateTime.MinValue, _finishTime.HasValue ? _finishTime.Value : ArchiveDateTime.MaxValue);
			backupWindow.ShowDialog();
		}

		private bool HasNewArchive(System.Guid srcId)
		{
			// Requires _archive to be non-null.
			return _archive.GetNewArchiveChannelNames().ContainsKey(srcId);
		}

		private string GetChannelNameNewArchvie(System.Guid srcId)
		{
			string channelName;
			if (!_archive.GetNewArchiveChannelNames().TryGetValue(srcId, out channelName))
			{
				// The fallback is the GUID as 32 hex digits without hyphens.
				channelName = srcId.ToString("N");
			}
			return channelName;
		}

		/// <summary>
		/// Shows a message and returns false at the first failed check: no folders selected, or no
		/// archive or no indexed channels.
		/// </summary>
		private bool IsCorrect()
		{
			System.Collections.Generic.List<string> folders = folderSelector.Folders;
			if (folders == null || folders.Count < 1)
			{
				_userInteractiveService.ShowInfo(Localization.Strings.SelvoTra.MainWindow.NoSelectedDirsError);
				return false;
			}
			if (_archive == null || _archive.Index.GetChannels() == null || _archive.Index.GetChannels().Count < 1)
			{
				_userInteractiveService.ShowInfo(Localization.Strings.SelvoTra.MainWindow.EmptyDirsError);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Searches every drive root for both the old and the new archive folder; drives that fail
		/// the mount check, or that throw, are skipped. The selection is replaced only when at
		/// least one folder was found.
		/// </summary>
		private void SelectDefaultFoldersButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				System.Collections.Generic.List<string> folders = new System.Collections.Generic.List<string>();
				foreach (System.IO.DriveInfo drive in System.IO.DriveInfo.GetDrives())
				{
					try
					{
						if (DriveHelper.IsMounted(drive, 60000))
						{
							string oldArchivePath = System.IO.Path.Combine(drive.RootDirectory.Name, _oldArchiveFolder);
							if (System.IO.Directory.Exists(oldArchivePath))
							{
								folders.Add(oldArchivePath);
							}
							string newArchivePath = System.IO.Path.Combine(drive.RootDirectory.Name, _newArchiveFolder);
							if (System.IO.Directory.Exists(newArchivePath))
							{
								folders.Add(newArchivePath);
							}
						}
					}
					catch (System.Exception ex)
					{
						Logger.LogException(ex, "");
					}
				}
				if (folders.Count > 0)
				{
					folderSelector.Folders = folders;
				}
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ex, "");
			}
		}

		/// <summary>
		/// Reloads the current folders; the outer catch also covers reading Folders.Count.
		/// </summary>
		private void UpdateFoldersButton_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				FoldersSelectionChanged(folderSelector.Folders.Count);
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ex, "");
			}
		}
	}
}
