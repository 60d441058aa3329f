/*
 * Backs one row of the archive drive list in the server settings editor. It wraps an
 * ArchiveDriveSettings object and an ArchiveDriveInfo, shows sizes in GB and a drive type label,
 * and turns a chosen archive mode into four boolean flags on the settings. Each mode change adds
 * the settings to the server's archiveDrivesList or removes them, then recomputes the issue texts
 * through DetectDriveIssues. TryCheckLogicDrive checks the path and, for a drive with no DriveId
 * yet, asks the server under a wait dialog. On a conflict it shows a resolver dialog and may
 * resend the request as Append or Delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Windows;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Util;
using GUISDK;
using GUISDK.Behaviors;
using GUISDK.Controls;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabServers
{
	/// <summary>
	/// Every public constructor chains through the private one, then sets the drive fields and
	/// calls DetectDriveIssues, so the issue properties hold values from the start.
	/// </summary>
	public class ArchiveDriveSettingsVm: BaseViewModel
	{
		#region fields

		/// <summary>
		/// Set through the InjectableField attribute rather than by any constructor here; used for
		/// info messages and yes/no confirmations.
		/// </summary>
		[InjectableField]
		private readonly IUserInteractiveService _userInteractiveService;
		/// <summary>
		/// Shows the conflict resolver dialog in GetUserDecision.
		/// </summary>
		[InjectableField]
		private readonly IWindowPresenter _windowPresenter;

		/// <summary>
		/// UpdateServerSettings changes this object's archiveDrivesList, so mode changes reach the
		/// caller's settings.
		/// </summary>
		private readonly ServerSettings _serverSettings;
		private readonly ServerUrls _serverUrls;
		private readonly AuthInfo _authInfo;
		/// <summary>
		/// The list is searched with Contains and Remove, so this must be the same instance (or an
		/// equal one) as the entry held in archiveDrivesList.
		/// </summary>
		private readonly ArchiveDriveSettings _archiveDriveSettings;
		private readonly ArchiveDriveInfo _archiveDriveInfo;

		#endregion

		#region ctor

		/// <summary>
		/// Used for existing drive settings that come with live drive info.
		/// </summary>
		public ArchiveDriveSettingsVm(ArchiveDriveInfo archiveDriveInfo, ArchiveDriveSettings archiveDriveSettings, ServerUrls serverUrls, ServerSettings serverSettings, AuthInfo authInfo, DisabledFeaturesInfo disabledFeaturesInfo) : this(serverUrls, serverSettings, authInfo, disabledFeaturesInfo)
		{
			_archiveDriveInfo = archiveDriveInfo;
			_archiveDriveSettings = archiveDriveSettings;
			DetectDriveIssues();
		}

		/// <summary>
		/// Used for settings without drive info; a new empty ArchiveDriveInfo stands behind
		/// FreeSpaceGb and TotalSizeGb.
		/// </summary>
		public ArchiveDriveSettingsVm(ArchiveDriveSettings archiveDriveSettings, ServerUrls serverUrls, ServerSettings serverSettings, AuthInfo authInfo, DisabledFeaturesInfo disabledFeaturesInfo): this(new ArchiveDriveInfo(), archiveDriveSettings, serverUrls, serverSettings, authInfo, disabledFeaturesInfo)
		{
		}

		/// <summary>
		/// Used for a newly detected drive; both enable flags start false, so the drive reads as
		/// NotUsed and is not added to the server list.
		/// </summary>
		public ArchiveDriveSettingsVm(ArchiveDriveInfo archiveDriveInfo, ServerUrls serverUrls, ServerSettings serverSettings, AuthInfo authInfo, DisabledFeaturesInfo disabledFeaturesInfo): this(serverUrls, serverSettings, authInfo, disabledFeaturesInfo)
		{
			_archiveDriveInfo = archiveDriveInfo;
			// Minimum free space is 5% of the total, truncated, but never below 10000, in the same
			// units as TotalSize; e.g. TotalSize 500000 gives 25000 and a max archive size of
			// 475000, while TotalSize 100000 gives 5000, raised to 10000.
			int minFreeSpace = Math.Max((int)Math.Truncate(archiveDriveInfo.TotalSize*0.05), 10000);
			int maxArchiveSize = archiveDriveInfo.TotalSize - minFreeSpace;

			_archiveDriveSettings = new ArchiveDriveSettings
			{
				DriveName = archiveDriveInfo.Name,
				Path = archiveDriveInfo.Name.Trim()=="/" ? "archive" :"",
				MinFreeSpace = minFreeSpace,
				MaxArchiveSize = maxArchiveSize,
				DriveType = archiveDriveInfo.DriveType,
				EnableDatabaseOnDrive = false,
				EnableArchiveOnDrive = false,
			};
			DetectDriveIssues();
		}

		/// <summary>
		/// Fills the references shared by all constructors and builds the six base modes; Duplicate
		/// is added as a seventh only when disabledFeaturesInfo.Reserv is false.
		/// </summary>
		private ArchiveDriveSettingsVm(ServerUrls serverUrls, ServerSettings serverSettings, AuthInfo authInfo, DisabledFeaturesInfo disabledFeaturesInfo)
		{
			_serverSettings = serverSettings;
			_serverUrls = serverUrls;
			_authInfo = authInfo;
			ArchiveModes = new List<DriveArchiveModes>{ DriveArchiveModes.NotUsed, DriveArchiveModes.ArchiveAndDb, DriveArchiveModes.ArchiveOnly, DriveArchiveModes.Emergency, DriveArchiveModes.EmergencyAndDb, DriveArchiveModes.DbOnly};
			if (!disabledFeaturesInfo.Reserv)
			{
				ArchiveModes.Add(DriveArchiveModes.Duplicate);
			}
		}

		#endregion

		#region properties

		/// <summary>
		/// A new command is built on each read; it lets OnArchiveModeSelecting set args.Cancel to
		/// stop a mode selection.
		/// </summary>
		public RelayCommandWithArgs<ItemSelectingArgs> ArchiveModeSelectingCommand
		{
			get
			{
				return new RelayCommandWithArgs<ItemSelectingArgs>(OnArchiveModeSelecting);
			}
		}

		public string Name
		{
			get
			{
				return _archiveDriveSettings.DriveName;
			}
		}

		public int FreeSpaceGb
		{
			get
			{
				// Integer division truncates: 1535 gives 1.
				return _archiveDriveInfo.FreeSpace / 1024;
			}
		}

		public int TotalSizeGb
		{
			get
			{
				return _archiveDriveInfo.TotalSize / 1024;
			}
		}

		public int MinDriveFreeSpaceGb
		{
			get
			{
				// Rounds up, so 10000 shows as 10; setting 10 back stores 10240, which means
				// reading and writing the value back changes it.
				return (int)Math.Ceiling(_archiveDriveSettings.MinFreeSpace / 1024.0);
			}
			set
			{
				// No range check is made, and neither the list nor the issue texts are updated
				// here.
				_archiveDriveSettings.MinFreeSpace = value * 1024;
				OnPropertyChanged("MinDriveFreeSpaceGb");
			}
		}

		public int MaxArchiveSizeGb
		{
			get
			{
				return (int)Math.Ceiling(_archiveDriveSettings.MaxArchiveSize / 1024.0);
			}
			set 
			{ 
				_archiveDriveSettings.MaxArchiveSize = value * 1024;
				OnPropertyChanged("MaxArchiveSizeGb");
			}
		}

		/// <summary>
		/// Written only by DetectDriveIssues.
		/// </summary>
		public bool IsCriticalIssueDetected
		{
			get { return NotifyPropertyGet(() => IsCriticalIssueDetected); }
			private set { NotifyPropertySet(() => IsCriticalIssueDetected, value); }
		}

		public string IssueText
		{
			get { return NotifyPropertyGet(() => IssueText); }
			private set { NotifyPropertySet(() => IssueText, value); }
		}

		public string IssueFixHintText
		{
			get { return NotifyPropertyGet(() => IssueFixHintText); }
			private set { NotifyPropertySet(() => IssueFixHintText, value); }
		}

		/// <summary>
		/// Three drive types get localized labels; any other type shows its enum name.
		/// </summary>
		public string DriveTypeName
		{
			get
			{
				switch (_archiveDriveSettings.DriveType)
				{
					case DriveType.Fixed:
						return Strings.Configurator.ArchiveDriveDataSource.DriveTypeLocal;
					case DriveType.Network:
						return Strings.Configurator.ArchiveDriveDataSource.DriveTypeNetwork;
					case DriveType.Unknown:
						return Strings.Configurator.ArchiveDriveDataSource.DriveTypeUnknown;
					default:
						return _archiveDriveSettings.DriveType.ToString();
				}
			}
		}

		/// <summary>
		/// Fixed at construction; the combo box items come from here.
		/// </summary>
		public List<DriveArchiveModes> ArchiveModes { get; }

		public DriveArchiveModes SelectedArchiveMode {
			// The checks run in order and the first match wins. For example, archive on, emergency
			// off, database on and duplicate off falls through to ArchiveAndDb. Duplicate is
			// checked before the other modes, so the duplicate flag decides the mode whenever the
			// archive is on.
			get
			{
				if (!_archiveDriveSettings.EnableArchiveOnDrive && !_archiveDriveSettings.EnableDatabaseOnDrive)
				{
					return DriveArchiveModes.NotUsed;
				}
				if (_archiveDriveSettings.EnableArchiveOnDrive && _archiveDriveSettings.DuplicateDrive)
				{
					return DriveArchiveModes.Duplicate;
				}
				if (_archiveDriveSettings.EnableArchiveOnDrive && !_archiveDriveSettings.EmergencyDrive && !_archiveDriveSettings.EnableDatabaseOnDrive)
				{
					return DriveArchiveModes.ArchiveOnly;
				}
				if (_archiveDriveSettings.EnableArchiveOnDrive && _archiveDriveSettings.EmergencyDrive && _archiveDriveSettings.EnableDatabaseOnDrive)
				{
					return DriveArchiveModes.EmergencyAndDb;
				}
				if (_archiveDriveSettings.EnableArchiveOnDrive  && _archiveDriveSettings.EmergencyDrive)
				{
					return DriveArchiveModes.Emergency;
				}
				if (!_archiveDriveSettings.EnableArchiveOnDrive && _archiveDriveSettings.EnableDatabaseOnDrive)
				{
					return DriveArchiveModes.DbOnly;
				}
				return DriveArchiveModes.ArchiveAndDb;
			}
			set
			{
				// Each listed mode writes all four flags, so no flag from the previous mode stays
				// set.
				switch (value)
				{
					case DriveArchiveModes.NotUsed:
						_archiveDriveSettings.EnableArchiveOnDrive = false;
					  	_archiveDriveSettings.EmergencyDrive = false;
						_archiveDriveSettings.EnableDatabaseOnDrive = false;
						_archiveDriveSettings.DuplicateDrive = false;
						break;
					case DriveArchiveModes.ArchiveAndDb:
						_archiveDriveSettings.EnableArchiveOnDrive = true;
						_archiveDriveSettings.EmergencyDrive = false;
						_archiveDriveSettings.EnableDatabaseOnDrive = true;
						_archiveDriveSettings.DuplicateDrive = false;
						break;
					case DriveArchiveModes.ArchiveOnly:
						_archiveDriveSettings.EnableArchiveOnDrive = true;
						_archiveDriveSettings.EmergencyDrive = false;
						_archiveDriveSettings.EnableDatabaseOnDrive = false;
						_archiveDriveSettings.DuplicateDrive = false;
						break;
					case DriveArchiveModes.DbOnly:
						_archiveDriveSettings.EnableArchiveOnDrive = false;
						_archiveDriveSettings.EmergencyDrive = false;
						_archiveDriveSettings.EnableDatabaseOnDrive = true;
						_archiveDriveSettings.DuplicateDrive = false;
						break;
					case DriveArchiveModes.Emergency:
						_archiveDriveSettings.EnableArchiveOnDrive = true;
						_archiveDriveSettings.EmergencyDrive = true;
						_archiveDriveSettings.EnableDatabaseOnDrive = false;
						_archiveDriveSettings.DuplicateDrive = false;
						break;
					case DriveArchiveModes.EmergencyAndDb:
						_archiveDriveSettings.EnableArchiveOnDrive = true;
						_archiveDriveSettings.EmergencyDrive = true;
						_archiveDriveSettings.EnableDatabaseOnDrive = true;
						_archiveDriveSettings.DuplicateDrive = false;
						break;
					case DriveArchiveModes.Duplicate:
						_archiveDriveSettings.EnableArchiveOnDrive = true;
						_archiveDriveSettings.EmergencyDrive = false;
						_archiveDriveSettings.EnableDatabaseOnDrive = true;
						_archiveDriveSettings.DuplicateDrive = true;
						break;
				}
				OnPropertyChanged("SelectedArchiveMode");
				// Runs after the flags are written, so list membership and the issue texts follow
				// the new mode.
				UpdateServerSettings();
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Returns true at once for an unused drive. Otherwise the path must be one or more
		/// letters, digits, underscores or hyphens, and a LinuxNVR edition rejects the root drive
		/// "/". A drive that already has a DriveId passes without asking the server; only a drive
		/// without one goes to the interactive server check. Each false result is preceded by a
		/// message to the user.
		/// </summary>
		public bool TryCheckLogicDrive()
		{
			if (!_archiveDriveSettings.EnableArchiveOnDrive && !_archiveDriveSettings.EnableDatabaseOnDrive)
			{
				return true;
			}

			if (!Regex.IsMatch(_archiveDriveSettings.Path, "^[a-zA-Z0-9_-]+$"))
			{
				_userInteractiveService.ShowInfo(Strings.Configurator.ServerSettingsEditor.IncorrectArchivePath);
				return false;
			}
			if (_serverSettings.BrirarelEdition == BrirarelEditions.LinuxNVR)
			{
				if (Name == "/")
				{
					_userInteractiveService.ShowInfo(Strings.Configurator.ServerSettingsEditor.LinuxNVRLimits + " " + Name);
					return false;
				}
			}

			if (_archiveDriveSettings.DriveId!=Guid.Empty)
			{
				return true;
			}

			return TryCheckLogicDriveInteractively();
		}

		#endregion

		#region private members

		/// <summary>
		/// The drive is in the server list exactly when the archive flag or the database flag is
		/// on; the Contains check keeps it from being added twice.
		/// </summary>
		private void UpdateServerSettings()
		{
			List<ArchiveDriveSettings> listArchiveDriveSettings = _serverSettings.archiveDrivesList;
			if (!_archiveDriveSettings.EnableArchiveOnDrive && !_archiveDriveSettings.EnableDatabaseOnDrive)
			{
				listArchiveDriveSettings.Remove(_archiveDriveSettings);
			}
			else
			{
				if (!listArchiveDriveSettings.Contains(_archiveDriveSettings))
				{
					listArchiveDriveSettings.Add(_archiveDriveSettings);
				}
			}
			DetectDriveIssues();
		}

		/// <summary>
		/// A drive with the archive flag off never shows an issue, even with the database on it. A
		/// status other than Ok marks a critical issue. An Ok drive can still get a warning text
		/// without the critical flag, when its database sits on a network drive.
		/// </summary>
		private void DetectDriveIssues()
		{
			IsCriticalIssueDetected = _archiveDriveSettings.EnableArchiveOnDrive && _archiveDriveSettings.DriveStatus != ArchiveDriveStatus.Ok;
			if (!_archiveDriveSettings.EnableArchiveOnDrive)
			{
				IssueText = string.Empty;
				IssueFixHintText = string.Empty;
				return;
			}
			string driveLabel = PathUtils.GetCorrectDriveName(Name);
			switch (_archiveDriveSettings.DriveStatus)
			{
				case ArchiveDriveStatus.Ok:
					bool detectedIssue = _archiveDriveSettings.EnableDatabaseOnDrive && _archiveDriveSettings.DriveType == DriveType.Network;
					IssueText = detectedIssue ? string.Format(Strings.Configurator.ServerSettingsEditor.DatabaseOnNetworkDriveWarning, driveLabel) : string.Empty;
					IssueFixHintText = string.Empty;
					return;
				case ArchiveDriveStatus.ConfFilesBlockedOrCorrupted:
					IssueText = string.Format(Strings.Configurator.ServerSettingsEditor.DriveConfFilesBlockedOrCorrupted, driveLabel);
					IssueFixHintText = string.Empty;
					return;
				case ArchiveDriveStatus.ConfFilesNotExists:
					IssueText = string.Format(Strings.Configurator.ServerSettingsEditor.DriveConfFilesNotExists, driveLabel);
					IssueFixHintText = string.Empty;
					return;
				case ArchiveDriveStatus.ConfFilesNotMatch:
					IssueText = string.Format(Strings.Configurator.ServerSettingsEditor.DriveConfFilesNotMatch, driveLabel);
					IssueFixHintText = string.Format(Strings.Configurator.ServerSettingsEditor.DriveConfFilesNotMatchInfo, driveLabel);
					return;
				case ArchiveDriveStatus.DriveNotExists:
					IssueText = string.Format(Strings.Configurator.ServerSettingsEditor.DriveNotExists, driveLabel);
					IssueFixHintText = string.Empty;
					return;
				case ArchiveDriveStatus.DublicateDriveId:
					IssueText = string.Format(Strings.Configurator.ServerSettingsEditor.DublicateDriveId, driveLabel);
					IssueFixHintText = string.Format(Strings.Configurator.ServerSettingsEditor.DublicateDriveInfo, driveLabel);
					return;
				case ArchiveDriveStatus.DublicateDriveName:
					IssueText = string.Format(Strings.Configurator.ServerSettingsEditor.DublicateDriveName, driveLabel);
					IssueFixHintText = string.Format(Strings.Configurator.ServerSettingsEditor.DublicateDriveInfo, driveLabel);
					return;
				default:
					IssueText = string.Empty;
					IssueFixHintText = string.Empty;
					return;
			}
		}

		/// <summary>
		/// Success with a non-empty new id stores that id as DriveId; Append and Delete requests
		/// also show a confirmation message, while a Default request shows none. Any other answer
		/// opens the resolver dialog. Append or Delete resend the request with that type through
		/// recursion, so the user can keep retrying for as long as the server keeps reporting a
		/// conflict.
		/// </summary>
		private bool TryCheckLogicDriveInteractively(CheckLogicDriveRequest.CheckLogicDriveRequestType checkLogicDriveRequestType = CheckLogicDriveRequest.CheckLogicDriveRequestType.Default)
		{
			CheckLogicDriveRequest.CheckLogicDriveAnswer answer;
			bool result = TrySendCheckLogicDriveRequest(checkLogicDriveRequestType, out answer);

			if (!result)
			{
				_userInteractiveService.ShowInfo(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveReceiveError);
				return false;
			}

			// A Success answer with an empty id is handled like a conflict and goes to the
			// resolver dialog.
			if (answer.checkLogicDriveAnswerResult == CheckLogicDriveRequest.CheckLogicDriveAnswerResult.Success && answer.newDriveId != Guid.Empty )
			{

				string driveLabel = PathUtils.GetCorrectDriveName(_archiveDriveSettings.DriveName);

				switch (answer.checkLogicDriveRequestType)
				{
					case CheckLogicDriveRequest.CheckLogicDriveRequestType.Append:
						_userInteractiveService.ShowInfo(string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveSuccessAppend, driveLabel));
						break;

					case CheckLogicDriveRequest.CheckLogicDriveRequestType.Delete:
						_userInteractiveService.ShowInfo(string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveSuccessDelete, driveLabel));
						break;
				}

				_archiveDriveSettings.DriveId = answer.newDriveId;
				return true;
			}

			ArchiveDriveConflictUserDecision archiveDriveConflictUserDecision = GetUserDecision(answer.checkLogicDriveAnswerResult);
			switch (archiveDriveConflictUserDecision)
			{
				case ArchiveDriveConflictUserDecision.Disable:
					// Only the archive flag is cleared, so a drive with the database on stays in
					// the list and now reads as DbOnly.
					_archiveDriveSettings.EnableArchiveOnDrive = false;
					UpdateServerSettings();
					return true;

				case ArchiveDriveConflictUserDecision.Delete:
					return TryCheckLogicDriveInteractively(CheckLogicDriveRequest.CheckLogicDriveRequestType.Delete);
				
				case ArchiveDriveConflictUserDecision.Append:
					return TryCheckLogicDriveInteractively(CheckLogicDriveRequest.CheckLogicDriveRequestType.Append);

				case ArchiveDriveConflictUserDecision.None:
					return false;

				default:
					return false;
			}
		}

		/// <summary>
		/// Builds the resolver view model and view, shows them in a dialog 800 wide whose height
		/// fits the content, and reads the decision from the view model once ShowContentDialog
		/// returns.
		/// </summary>
		private ArchiveDriveConflictUserDecision GetUserDecision(CheckLogicDriveRequest.CheckLogicDriveAnswerResult checkLogicDriveAnswerResult)
		{
			string driveLabel = PathUtils.GetCorrectDriveName(_archiveDriveSettings.DriveName);
			string title = string.Format(Strings.Configurator.ServerSettingsEditor.CheckLogicDriveConflictResolverTitle, driveLabel);
			var archiveDriveConflictResolverVm = new ArchiveDriveConflictResolverVm(_archiveDriveSettings, checkLogicDriveAnswerResult);
			var resolver = new ArchiveDriveConflictResolver { DataContext = archiveDriveConflictResolverVm };
			_windowPresenter.ShowContentDialog(resolver, title, ResizeMode.NoResize, SizeToContent.Height, 0, 0,
				WindowState.Normal, 800, 0, false);

			return archiveDriveConflictResolverVm.UserArchiveDriveConflictUserDecision;
		}

		/// <summary>
		/// Only network drives with a mode that puts the database on the drive (ArchiveAndDb,
		/// DbOnly, EmergencyAndDb, Duplicate) ask for confirmation; declining cancels the
		/// selection. Local drives and archive-only modes pass without a prompt.
		/// </summary>
		private void OnArchiveModeSelecting(ItemSelectingArgs args)
		{
			var newDriveArchiveMode = (DriveArchiveModes) args.NewValue;
			bool supportedByNetDrive = _archiveDriveSettings.DriveType == DriveType.Network &&
													(newDriveArchiveMode == DriveArchiveModes.ArchiveAndDb ||
													 newDriveArchiveMode == DriveArchiveModes.DbOnly || 
													 newDriveArchiveMode == DriveArchiveModes.EmergencyAndDb ||
													 newDriveArchiveMode == DriveArchiveModes.Duplicate);
			if (!supportedByNetDrive)
			{
				return;
			}
			bool userConfirmIt = _userInteractiveService.GetUserConfirmation(Strings.Configurator.ArchiveDriveDataSource.NetworkDriveChosenWarning);
			args.Cancel = !userConfirmIt;
		}

		/// <summary>
		/// The request runs inside the wait dialog callback. Model objects are read until the first
		/// answer whose result is not AuthFailed, so AuthFailed answers are skipped. If the stream
		/// ends with no such answer, the callback returns null and hasRequestSucceeded stays false.
		/// Exceptions are passed to HandleExceptionsHelper.OfferSend and give false.
		/// </summary>
		private bool TrySendCheckLogicDriveRequest(CheckLogicDriveRequest.CheckLogicDriveRequestType localCheckLogicDriveRequestType, out CheckLogicDriveRequest.CheckLogicDriveAnswer checkLogicDriveAnswer)
		{
			checkLogicDriveAnswer = null;
			try
			{
				bool hasRequestSucceeded = false;
				var waitDialog = new Gardalor.GUI.WaitDialog(AncestorHelper.FindActiveWindow(), Strings.Configurator.ServerSettingsEditor.WaitingServerResponse, host =>
				{
					var request = new CheckLogicDriveRequest(_serverUrls, _authInfo, _archiveDriveSettings, localCheckLogicDriveRequestType);

					using (var requestShell = new ServerRequestShell(request))
					{
						object modelObject;
						while ((modelObject = requestShell.GetNextModelObject()) != null)
						{

							if (modelObject is CheckLogicDriveRequest.CheckLogicDriveAnswer)
							{
								var answer = (CheckLogicDriveRequest.CheckLogicDriveAnswer) modelObject;
								if (answer.checkLogicDriveAnswerResult != CheckLogicDriveRequest.CheckLogicDriveAnswerResult.AuthFailed)
								{
									hasRequestSucceeded = true;
									return answer;
								}
							}
						}
						return null;
					}
				}, false, 5000, true);

				waitDialog.Run();
				// Null when the callback found no usable answer; the caller shows an error in that
				// case because the method returns false.
				checkLogicDriveAnswer = (CheckLogicDriveRequest.CheckLogicDriveAnswer) waitDialog.Result;
				return hasRequestSucceeded;
			}
			catch (Exception ex)
			{
				HandleExceptionsHelper.OfferSend(ex,"sofdosodsod");
				return false;
			}
		}

		#endregion
	}
}
