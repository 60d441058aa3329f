/*
 * Works out which logical drives belong to the archive and loads them at startup.
 * LoadLogicDrivesConfigs goes through the configured drive entries and searches for each one's
 * ArchiveLogicDrive.xml. It may rewrite an entry's DriveName, Path or DriveId and gives each entry
 * a DriveStatus. It also fills the caller's foundDriveGuids and foundDriveNames lists, which both
 * of its passes share. LoadLogicDrivesFromDisks adds to the archive only entries whose status is
 * Ok and whose file matches, a status that LoadLogicDrivesConfigs assigns. It then initializes the
 * archive. LoadArchiveGuidFromOldVerConf and InitArchive_UpgradeFrom12to13 turn older 16-byte id
 * files into the current settings, and PrintDrivesInfo logs the size of every ready drive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Gardalor.Archiving;
using Gardalor.Util;

/// <summary>
/// Контейнер для хелперов
/// </summary>
public class ArchiveHelper
{
	/// <summary>
	/// Загружает конфигурацию дисков
	/// </summary>
	/// <param name="archiveDrivesService">Экземпляр сервиса по работе с логическими дисками</param>
	/// <param name="archiveDrivesList">Список дисков из конфигурации архива</param>
	/// <param name="drivesList">Список дисков из конфигурации сервера архива</param>
	/// <param name="foundDriveGuids">Список уже найденных идентификаторов дисков в конфигурации</param>
	/// <param name="foundDriveNames">Список уже найденных имен дисков в конфигурации</param>
	/// <param name="archiveConfig">Конфигурация архива</param>
	/// <param name="ringId">Идентификатор кольца архива (основного)</param>
	public static void LoadLogicDrivesConfigs(
		ArchiveDriveService archiveDrivesService,
		List<Gardalor.Config.ArchiveDriveSettings> archiveDrivesList,
		List<Gardalor.Config.ArchiveDriveSettings> drivesList,
		List<Guid> foundDriveGuids,
		List<string> foundDriveNames,
		ArchiveConfig archiveConfig,
		Guid ringId
		)
	{
		// First pass: only entries of archiveDrivesList that already carry a DriveId are handled,
		// and entries with an empty id are left untouched. An exception in one entry is caught by
		// the outer catch, and the loop goes on to the next entry.
		foreach (Gardalor.Config.ArchiveDriveSettings archiveDrive in archiveDrivesList)
		{
			try
			{
				if (archiveDrive.DriveId != Guid.Empty)
				{
					Logger.GetLogger("ArchiveActions").LogInfo(string.Format("We start processing a logical disk: {0} (DriveId = {1}, DriveType = {2}, DrivePath = {3}, MaxArchiveSize = {4} Mb, MinFreeSpace = {5} Mb).",
						archiveDrive.DriveName, archiveDrive.DriveId, archiveDrive.DriveType.ToString(), archiveDrive.Path, archiveDrive.MaxArchiveSize, archiveDrive.MinFreeSpace));

					// foundDriveGuids is shared with the second pass and the caller, so ids
					// claimed before this call also count. A repeated id is marked Dublicate and
					// gets no further search or status.
					if (foundDriveGuids.Contains(archiveDrive.DriveId))
					{
						Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveDublicate, archiveDrive.DriveName, archiveDrive.DriveId));
						archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.Dublicate; // Дубликат
						continue;
					}

					// isFind becomes true only when a readable ArchiveLogicDrive.xml has this
					// entry's DriveId and either this archive's ArchiveId or an empty one, which
					// it then adopts.
					bool isFind = false;

					// Сначала пробуем пройти по известным именам дисков, которые указаны в конфигурации
					try
					{
						// For example, DriveName "D:\" and Path "Archive" give
						// "D:\Archive\ArchiveLogicDrive.xml".
						string logicConfName = Path.Combine(archiveDrive.DriveName, archiveDrive.Path, "ArchiveLogicDrive.xml");

						// The configured drive is searched only while no earlier entry has claimed
						// its name. Otherwise the code goes straight to the scan of the other
						// drives below.
						if (!foundDriveNames.Contains(archiveDrive.DriveName))
						{
							// Проверяем конфигурацию логического диска
							if (FileHelper.FileExists2(logicConfName))
							{
								// A null result from Deserialize, as for a file that cannot be
								// read, counts as no match, and the search goes on.
								ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName, logicConfName);
								if (logicDriveConfig is not null && archiveDrive.DriveId == logicDriveConfig.ArchiveLogicDriveId)
								{
									// A file with an empty ArchiveId is adopted. It takes this
									// archive's id and is written back at once, so the equality
									// check that follows always passes for it. The same adoption
									// is repeated at every place a file is found.
									if (logicDriveConfig.ArchiveId == Guid.Empty)
									{
										logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
										logicDriveConfig.Serialize();
									}

									// A file with a different, non-empty ArchiveId belongs to
									// another archive. isFind stays false, and the search moves on
									// to the next location.
									if (logicDriveConfig.ArchiveId == archiveConfig.ArchiveId)
									{
										Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Found a logical disk configuration file: {0}", logicConfName));
										isFind = true;
									}
								}
							}

							// Проверяем конфигурацию логического диска по умолчанию
							if (!isFind)
							{
								// Second location on the configured drive: the default folder from
								// ArchivePaths.GetLogicDriveDefaultPath() instead of the
								// configured Path.
								logicConfName = Path.Combine(archiveDrive.DriveName, ArchivePaths.GetLogicDriveDefaultPath(), "ArchiveLogicDrive.xml");
								if (FileHelper.FileExists2(logicConfName))
								{
									ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName, logicConfName);
									if (logicDriveConfig is not null && archiveDrive.DriveId == logicDriveConfig.ArchiveLogicDriveId)
									{
										if (logicDriveConfig.ArchiveId == Guid.Empty)
										{
											logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
											logicDriveConfig.Serialize();
										}

										if (logicDriveConfig.ArchiveId == archiveConfig.ArchiveId)
										{
											Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Found a logical disk configuration file in the default folder: {0}", logicConfName));
											isFind = true;
											// The entry's Path and the file's ArchiveBaseDirectory
											// are moved to the default folder and saved. Later
											// path building, here and in LoadLogicDrivesFromDisks,
											// then points at where the file really is.
											archiveDrive.Path = ArchivePaths.GetLogicDriveDefaultPath();
											logicDriveConfig.ArchiveBaseDirectory = Path.Combine(archiveDrive.DriveName, ArchivePaths.GetLogicDriveDefaultPath());
											logicDriveConfig.Serialize();
										}
									}
								}
							}
						}

						// Third step, also reached when the configured name was already claimed:
						// scan every logical drive the service reports.
						if (!isFind)
						{
							// Ищем на других дисках
							IEnumerable<DriveInfo> driveInfos = archiveDrivesService.GetUnfilteredLogicalDrives();
							// A null list from the service means there is nothing to scan, and
							// isFind stays false.
							if (driveInfos != null)
							{
								foreach (DriveInfo driveInfo in driveInfos)
								{
									// Drives that GetReadyStateBound does not report as ready with
									// the bound 1000 * 60 = 60000 are skipped, as are drives whose
									// name is already claimed.
									if (DriveReadiness.GetReadyStateBound(driveInfo, 1000 * 60) && !foundDriveNames.Contains(driveInfo.Name))
									{
										// On each candidate drive the configured Path is tried
										// first and then the default folder. The first match ends
										// the scan through break, so later drives are never looked
										// at.
										if (!isFind)
										{
											// Проверяем конфигурацию логического диска
											logicConfName = Path.Combine(driveInfo.Name, archiveDrive.Path, "ArchiveLogicDrive.xml");
											if (FileHelper.FileExists2(logicConfName))
											{
												ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName, logicConfName);
												if (logicDriveConfig is not null && archiveDrive.DriveId == logicDriveConfig.ArchiveLogicDriveId)
												{
													if (logicDriveConfig.ArchiveId == Guid.Empty)
													{
														logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
														logicDriveConfig.Serialize();
													}

													if (logicDriveConfig.ArchiveId == archiveConfig.ArchiveId)
													{
														Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Found a logical disk configuration file on another disk: {0}", logicConfName));
														isFind = true;
														// The entry moves to the drive where the file was
														// found. For example, an entry configured for "E:\"
														// whose folder now sits on "F:\" becomes "F:\", and
														// ArchiveBaseDirectory is rewritten to the same
														// place.
														archiveDrive.DriveName = driveInfo.Name;
														logicDriveConfig.ArchiveBaseDirectory = Path.Combine(driveInfo.Name, archiveDrive.Path);
														logicDriveConfig.Serialize();
														break;
													}
												}
											}
										}

										if (!isFind)
										{
											// Проверяем конфигурацию логического диска по умолчанию
											logicConfName = Path.Combine(driveInfo.Name, ArchivePaths.GetLogicDriveDefaultPath(), "ArchiveLogicDrive.xml");
											if (FileHelper.FileExists2(logicConfName))
											{
												ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName, logicConfName);
												if (logicDriveConfig is not null && archiveDrive.DriveId == logicDriveConfig.ArchiveLogicDriveId)
												{
													if (logicDriveConfig.ArchiveId == Guid.Empty)
													{
														logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
														logicDriveConfig.Serialize();
													}

													if (logicDriveConfig.ArchiveId == archiveConfig.ArchiveId)
													{
														Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Found a logical disk configuration file on another disk in folder default: {0}", logicConfName));
														isFind = true;
														archiveDrive.DriveName = driveInfo.Name;
														// Here both the drive name and the Path are moved,
														// because the file was found in the default folder
														// of another drive.
														archiveDrive.Path = ArchivePaths.GetLogicDriveDefaultPath();
														logicDriveConfig.ArchiveBaseDirectory = Path.Combine(driveInfo.Name, ArchivePaths.GetLogicDriveDefaultPath());
														logicDriveConfig.Serialize();
														break;
													}
												}
											}
										}
									}
								}
							}
						}
					}
					catch (Exception exception)
					{
						// A failure anywhere in the search is logged, and isFind keeps the value
						// it had when the exception was thrown.
						Logger.UnhandledException(exception, "arfd;dffdeodfofdpp");
					}

					// Claiming the id and the name here makes later entries with the same id
					// Dublicate. It also keeps this drive name out of the searches of later
					// entries in both passes.
					if (isFind)
					{
						archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.Ok; // OK
						foundDriveGuids.Add(archiveDrive.DriveId);
						foundDriveNames.Add(archiveDrive.DriveName);
					}
					else
					{
						// No match was found, so the reason is worked out next. First, check
						// whether the drive holding DriveName plus Path is among the ready drives.
						bool isWinDriveExists = false;
						try
						{
							IEnumerable<DriveInfo> driveInfos = archiveDrivesService.GetUnfilteredLogicalDrives();
							DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(archiveDrive.DriveName, archiveDrive.Path));
							foreach (DriveInfo driveInfo in driveInfos)
							{
								if (DriveReadiness.GetReadyStateBound(driveInfo, 1000 * 60))
								{
									// Roots are compared after ToUpper, so "d:\" and "D:\" both
									// become "D:\" and count as equal. The drive is looked up from
									// the full path of the archive folder.
									if (driveInfo.RootDirectory.ToString().ToUpper() == archiveDrivesService.GetDriveInfo(dirInfo.FullName).RootDirectory.ToString().ToUpper())
									{
										isWinDriveExists = true;
									}
								}
							}
						}
						catch (Exception exception)
						{
							// An exception leaves isWinDriveExists as set so far. If it is thrown
							// before any root matched, the entry is reported as NotExists.
							Logger.UnhandledException(exception, "");
						}
						// Statuses are chosen in this order: NotExists, then NameDublicate, then
						// the state of the file at the configured location.
						if (!isWinDriveExists)
						{
							Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveNotExists, archiveDrive.DriveName, archiveDrive.DriveId));
							archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.NotExists; // Не существует
						}
						else
						{
							if (foundDriveNames.Contains(archiveDrive.DriveName))
							{
								Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveNameDublicate, archiveDrive.DriveName, archiveDrive.DriveId));
								archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.NameDublicate; // Дубликат имени диска
							}
							else
							{
								// The file at the configured location is read again to tell the
								// failure apart. A missing file gives ConfFilesNotExists, an
								// unreadable one ConfFilesBlockedOrCorrupted, and another drive id
								// ConfFilesNotMatch.
								string logicConfName = Path.Combine(archiveDrive.DriveName, archiveDrive.Path, "ArchiveLogicDrive.xml");
								if (FileHelper.FileExists2(logicConfName))
								{
									ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName,
										logicConfName);
									if (logicDriveConfig is not null)
									{
										if (archiveDrive.DriveId == logicDriveConfig.ArchiveLogicDriveId)
										{
											// Исправляет ошибку если версия конфигурации была не релизной, тогда в конфиге окажется пустой Guid
											if (logicDriveConfig.ArchiveId == Guid.Empty)
											{
												logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
												logicDriveConfig.Serialize();
											}

											// Only a mismatch of ArchiveId sets a status here.
											// When both ids match, this branch assigns nothing,
											// and DriveStatus keeps the value it had before the
											// call.
											if (logicDriveConfig.ArchiveId != archiveConfig.ArchiveId)
											{
												Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesNotMatch, archiveDrive.DriveName, archiveDrive.DriveId));
												archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesNotMatch; // Конф файлы есть не совпадения по Guid
											}
										}
										else
										{
											Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesNotMatch, archiveDrive.DriveName, archiveDrive.DriveId));
											archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesNotMatch; // Конф файлы есть не совпадения по Guid
										}
									}
									else
									{
										Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesBlockedOrCorrupted, archiveDrive.DriveName, archiveDrive.DriveId));
										archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesBlockedOrCorrupted; // Конф файл заблокирован или испорчен
									}
								}
								else
								{
									Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesNotExists, archiveDrive.DriveName, archiveDrive.DriveId));
									archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesNotExists; // Конф файла нет
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				Logger.GetLogger("ArchiveActions").LogException(exception, "arfdjsdsidsisi");
				Logger.UnhandledException(exception, "arfdjsdsidsisi");
			}
		}

		// Second pass: entries of drivesList with an empty DriveId. Their id is taken from the
		// file on disk, and the file is created first when none exists.
		foreach (Gardalor.Config.ArchiveDriveSettings archiveDrive in drivesList)
		{
			try
			{
				if (archiveDrive.DriveId == Guid.Empty)
				{
					Logger.GetLogger("ArchiveActions").LogInfo(string.Format("We start processing a logical disk: {0} (DriveId = {1}, DriveType = {2}, DrivePath = {3}, MaxArchiveSize = {4} Mb, MinFreeSpace = {5} Mb).",
						archiveDrive.DriveName, archiveDrive.DriveId, archiveDrive.DriveType.ToString(), archiveDrive.Path, archiveDrive.MaxArchiveSize, archiveDrive.MinFreeSpace));

					bool isFind = false;
					try
					{
						// A name already claimed, in either pass or by the caller, makes this
						// entry NameDublicate. In this pass no other drives are searched for it.
						if (foundDriveNames.Contains(archiveDrive.DriveName))
						{
							Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveNameDublicate, archiveDrive.DriveName, archiveDrive.DriveId));
							archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.NameDublicate; // Дубликат имени диска
							continue;
						}
						
						string logicConfName = Path.Combine(archiveDrive.DriveName, archiveDrive.Path, "ArchiveLogicDrive.xml");

						// The legacy drive.conf in the same folder is tried first. When that
						// conversion works, it writes the xml at logicConfName, and the next check
						// finds it.
						if (!FileHelper.FileExists2(logicConfName))
						{
							// Пробуем поднять информацию о конфигурациях с диска, если оно остались от старой версии
							Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Not found logical disk configuration file {0}", logicConfName));
							InitArchive_UpgradeFrom12to13(logicConfName, archiveDrive, ringId);
						}

						// Still no file, so a new logical drive is created in the configured
						// folder.
						if (!FileHelper.FileExists2(logicConfName))
						{
							// Если в конфигурации не указан идентификатор диска, тогда пробуем 	
							Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Not found logical disk configuration file {0} - Create a new archive on a logical disk.", logicConfName));
							try
							{
								Thread.Sleep(250);
								// The folder is created only on the drive whose Name equals
								// DriveName exactly, as an ordinal string comparison, and only if
								// that drive is ready.
								foreach (DriveInfo driveInfo in archiveDrivesService.GetUnfilteredLogicalDrives())
								{
									if (driveInfo.Name == archiveDrive.DriveName)
									{
										if (!Directory.Exists(Path.Combine(archiveDrive.DriveName, archiveDrive.Path)))
										{
											Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Create an archive folder {0}", Path.Combine(archiveDrive.DriveName, archiveDrive.Path)));
											if (DriveReadiness.GetReadyStateBound(driveInfo, 1000 * 60))
											{
												Directory.CreateDirectory(Path.Combine(archiveDrive.DriveName, archiveDrive.Path));
											}
										}
									}
								}

								IEnumerable<DriveInfo> driveInfos = archiveDrivesService.GetUnfilteredLogicalDrives();
								DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(archiveDrive.DriveName, archiveDrive.Path));
								foreach (DriveInfo driveInfo in driveInfos)
								{
									if (!DriveReadiness.GetReadyStateBound(driveInfo, 1000 * 60)) continue;
									if (driveInfo.RootDirectory.ToString().ToUpper() == archiveDrivesService.GetDriveInfo(dirInfo.FullName).RootDirectory.ToString().ToUpper())
									{
										// The new file gets a fresh random ArchiveLogicDriveId,
										// this archive's id, the ring id passed in and the
										// edition's flag as IsTemporalArchive. It is written once,
										// on the first ready drive whose root matches the folder,
										// and then the loop breaks.
										ArchiveLogicDriveConfig logicDriveConfig = new ArchiveLogicDriveConfig(logicConfName)
											{
												ArchiveId = archiveConfig.ArchiveId,
												ArchiveLogicDriveId = Guid.NewGuid(),
												IsTemporalArchive = EditionInfo.CreatingDataBasesAndDirectoryStructureForNewArchive(),
												RingId = ringId,
												ArchiveBaseDirectory = Path.Combine(archiveDrive.DriveName, archiveDrive.Path),
												IsUseFirebird = true
											};
										logicDriveConfig.Serialize();

										Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Successfully created an archive on a logical disk {0}", Path.Combine(archiveDrive.DriveName, archiveDrive.Path)));
										break;
									}
								}
							}
							catch (Exception exception)
							{
								Logger.GetLogger("ArchiveActions").LogException(exception, "sddkdkfkdfdf659k");
								Logger.UnhandledException(exception, "sddkdkfkdfdf659k");
							}
						}

						// Whether the file was already there, converted or just created, it is
						// read back here. The drive id stored in it becomes the entry's DriveId.
						if (FileHelper.FileExists2(logicConfName))
						{
							Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Logical disk configuration file {0} Found", logicConfName));
							ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName, logicConfName);
							// A file that cannot be read, or one with an empty drive id, is only
							// logged. isFind stays false, and the failure statuses below are set.
							if (logicDriveConfig is not null && logicDriveConfig.ArchiveLogicDriveId != Guid.Empty)
							{
								// The duplicate check uses the file's id because the entry has
								// none yet. The continue skips the status classification below, so
								// the status stays Dublicate.
								if (foundDriveGuids.Contains(logicDriveConfig.ArchiveLogicDriveId))
								{
									Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveDublicate, archiveDrive.DriveName, archiveDrive.DriveId));
									archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.Dublicate; // Дубликат
									continue;
								}

								// A file is accepted in three cases: same archive; another archive
								// marked temporal; or another archive while the edition flag is
								// true and the stream folder is small. In the last two cases the
								// drive is taken over by this archive.
								if (logicDriveConfig.ArchiveId == archiveConfig.ArchiveId)
								{
									// Нормальная ситуация (конфигурационный файл соответствует конфигурации архива)
									Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Correct configuration file (ArchiveID = {0})", logicDriveConfig.ArchiveId));
									isFind = true;
									// In the normal case IsTemporalArchive is brought in line with
									// the edition flag, and the file is written only when the two
									// differ.
									archiveDrive.DriveId = logicDriveConfig.ArchiveLogicDriveId;

									if (logicDriveConfig.IsTemporalArchive != EditionInfo.CreatingDataBasesAndDirectoryStructureForNewArchive())
									{
										logicDriveConfig.IsTemporalArchive = EditionInfo.CreatingDataBasesAndDirectoryStructureForNewArchive();
										logicDriveConfig.Serialize();
									}
								}
								else if (logicDriveConfig.IsTemporalArchive)
								{
									Logger.GetLogger("ArchiveActions").LogInfo(string.Format("The configuration file is correct (temporary archive is detected) (ArchiveID = {0})", logicDriveConfig.ArchiveId));
									isFind = true;
									archiveDrive.DriveId = logicDriveConfig.ArchiveLogicDriveId;

									logicDriveConfig.IsTemporalArchive = EditionInfo.CreatingDataBasesAndDirectoryStructureForNewArchive();
									logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
									logicDriveConfig.Serialize();
								}
								else if (EditionInfo.CreatingDataBasesAndDirectoryStructureForNewArchive())
								{
									// Если с диска поднимается временный архив в демо-версии надо проверить размер архива
									try
									{
										string pathCompressedStreams = Path.Combine(archiveDrive.DriveName, archiveDrive.Path, ArchiveFileManager.FilesDirectoryName);
										// The limit 1024L * 1024L * 1024L * 5L comes to
										// 5,368,709,120 bytes. A folder of 4 GiB, or no folder at
										// all, is accepted, while 6 GiB is not, and the entry then
										// goes to the failure statuses.
										if (!Directory.Exists(pathCompressedStreams) || DirectoryHelper.GetDirectorySize(pathCompressedStreams, true) < 1024L * 1024L * 1024L * 5L)
										{
											Logger.GetLogger("ArchiveActions").LogInfo(string.Format("The configuration file is correct (in the demo version) (ArchiveID = {0})", logicDriveConfig.ArchiveId));
											isFind = true;
											archiveDrive.DriveId = logicDriveConfig.ArchiveLogicDriveId;

											logicDriveConfig.IsTemporalArchive = EditionInfo.CreatingDataBasesAndDirectoryStructureForNewArchive();
											logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
											logicDriveConfig.Serialize();
										}
									}
									catch (Exception exception)
									{
										// An error while measuring the folder leaves isFind false.
										Logger.UnhandledException(exception, "siieoeep");
									}
								}
							}
							else
							{
								Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Could not read the info from the configuration file {0}", logicConfName));
							}
						}
					}
					catch (Exception exception)
					{
						Logger.UnhandledException(exception, "argtfghfdpp");
					}

					// On success the id and name are claimed just as in the first pass, and
					// DriveId now holds the id from the file.
					if (isFind)
					{
						Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Successfully processed logical disk {0} (DriveId = {1})", archiveDrive.DriveName, archiveDrive.DriveId));
						archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.Ok; // OK
						foundDriveGuids.Add(archiveDrive.DriveId);
						foundDriveNames.Add(archiveDrive.DriveName);
					}
					else
					{
						// Same failure classification as in the first pass. Here DriveId is still
						// empty, so a readable file with a non-empty drive id ends up as
						// ConfFilesNotMatch.
						bool isWinDriveExists = false;
						try
						{
							IEnumerable<DriveInfo> driveInfos = archiveDrivesService.GetUnfilteredLogicalDrives();
							DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(archiveDrive.DriveName, archiveDrive.Path));
							foreach (DriveInfo driveInfo in driveInfos)
							{
								if (DriveReadiness.GetReadyStateBound(driveInfo, 1000 * 60))
								{
									if (driveInfo.RootDirectory.ToString().ToUpper() == archiveDrivesService.GetDriveInfo(dirInfo.FullName).RootDirectory.ToString().ToUpper())
									{
										isWinDriveExists = true;
									}
								}
							}
						}
						catch (Exception exception)
						{
							Logger.UnhandledException(exception, "");
						}
						if (!isWinDriveExists)
						{
							Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveNotExists, archiveDrive.DriveName, archiveDrive.DriveId));
							archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.NotExists; // Не существует
						}
						else
						{
							if (foundDriveNames.Contains(archiveDrive.DriveName))
							{
								Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveNameDublicate, archiveDrive.DriveName, archiveDrive.DriveId));
								archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.NameDublicate; // Дубликат имени диска
							}
							else
							{
								string logicConfName = Path.Combine(archiveDrive.DriveName, archiveDrive.Path, "ArchiveLogicDrive.xml");
								if (FileHelper.FileExists2(logicConfName))
								{
									ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName,
										logicConfName);
									if (logicDriveConfig is not null)
									{
										if (archiveDrive.DriveId == logicDriveConfig.ArchiveLogicDriveId)
										{
											// Исправляет ошибку если версия конфигурации была не релизной, тогда в конфиге окажется пустой Guid
											if (logicDriveConfig.ArchiveId == Guid.Empty)
											{
												logicDriveConfig.ArchiveId = archiveConfig.ArchiveId;
												logicDriveConfig.Serialize();
											}

											if (logicDriveConfig.ArchiveId != archiveConfig.ArchiveId)
											{
												Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesNotMatch, archiveDrive.DriveName, archiveDrive.DriveId));
												archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesNotMatch; // Конф файлы есть не совпадения по Guid
											}
										}
										else
										{
											Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesNotMatch, archiveDrive.DriveName, archiveDrive.DriveId));
											archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesNotMatch; // Конф файлы есть не совпадения по Guid
										}
									}
									else
									{
										Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesBlockedOrCorrupted, archiveDrive.DriveName, archiveDrive.DriveId));
										archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesBlockedOrCorrupted; // Конф файл заблокирован или испорчен
									}
								}
								else
								{
									Logger.GetLogger("ArchiveActions").LogInfo(string.Format(Localization.Strings.GardalorServer.IncorrectConfigArchiveDriveConfFilesNotExists, archiveDrive.DriveName, archiveDrive.DriveId));
									archiveDrive.DriveStatus = Gardalor.Config.ArchiveDriveStatus.ConfFilesNotExists; // Конф файла нет
								}
							}
						}
					}
				}
			}
			catch (Exception exception)
			{
				// One failing entry is logged, and the loop carries on with the next one.
				Logger.UnhandledException(exception, "arfdjsdsidsisi");
			}
		}
	}

	/// <summary>
	/// Загружает архив с дисков
	/// </summary>
	/// <param name="archive">Архив</param>
	/// <param name="archiveDeepnessMaxHoleResolver">Экземпляр менеджера по разрешению коллизий глубины архива</param>
	/// <param name="archiveDrivesList">Список дисков из конфигурации архива</param>
	/// <param name="drivesList">Список дисков из конфигурации сервера архива</param>
	/// <param name="foundDriveGuids">Список уже найденных идентификаторов дисков в конфигурации</param>
	/// <param name="foundDriveNames">Список уже найденных имен дисков в конфигурации</param>
	/// <param name="archiveConfig">Конфигурация архива</param>
	/// <param name="ringId">Идентификатор кольца архива (основного)</param>
	public static void LoadLogicDrivesFromDisks(
		ArchiveDriveSource archive,
		IHoleSizeProvider archiveDeepnessMaxHoleResolver,
		List<Gardalor.Config.ArchiveDriveSettings> archiveDrivesList,
		List<Gardalor.Config.ArchiveDriveSettings> drivesList,
		List<Guid> foundDriveGuids,
		List<string> foundDriveNames,
		ArchiveConfig archiveConfig,
		Guid ringId
		)
	{
		Logger.GetLogger("ArchiveActions").LogInfo("We start loading the archive from logical disks.");

		// Names of the drives that are not loaded, collected so that they can be reported together
		// in a single event.
		List<string> needSendNotMountedDisk = [];

		foreach (Gardalor.Config.ArchiveDriveSettings archiveDrive in archiveDrivesList)
		{
			bool needNotify = true;
			// A drive is loaded only when its status is Ok, it has an id, and its file at
			// DriveName plus Path exists and has the same id. In every other case the reason is
			// logged and the name is added to the list.
			if (Gardalor.Config.ArchiveDriveStatus.Ok == archiveDrive.DriveStatus /*Проверяем, все ли хорошо с пользовательской конфигурацией*/ &&
				archiveDrive.DriveId != Guid.Empty /*У диска указан идентификатор*/)
			{
				string logicConfName = Path.Combine(archiveDrive.DriveName, archiveDrive.Path, "ArchiveLogicDrive.xml");
				if (FileHelper.FileExists2(logicConfName))
				{
					ArchiveLogicDriveConfig logicDriveConfig = ArchiveLogicDriveConfig.Deserialize(logicConfName,
						logicConfName);
					if (logicDriveConfig is not null &&
						logicDriveConfig.ArchiveLogicDriveId == archiveDrive.DriveId /*Конфигурационный файл соответствует конфигурации*/)
					{
						// The settings are in megabytes, going by the log format, and are turned
						// into bytes here. For example, MinFreeSpace 500 becomes 500 * 1024 * 1024
						// = 524,288,000.
						archive.AddLogicDrive(logicDriveConfig, archiveDrive.MinFreeSpace * 1024L * 1024L, archiveDrive.MaxArchiveSize * 1024L * 1024L, false,
							archiveDrive.EnableDatabaseOnDrive, archiveDrive.DuplicateDrive);
						needNotify = false;
					}
					else
					{
						Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Perhaps the logic disk configuration file {0}, damaged or incorrect, the download of the archive on this lisma will not be produced.",
							logicConfName));
					}
				}
				else
				{
					Logger.GetLogger("ArchiveActions").LogInfo(string.Format("There is no logic disk configuration file {0}, Loading the archive for this lisma will not be made.", logicConfName));
				}
			}
			else
			{
				Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Status disc {0} (DriveId = {1}, Status = {2}) wrong, Loading the archive for this lisma will not be made.",
					archiveDrive.DriveName, archiveDrive.DriveId, archiveDrive.DriveStatus.ToString()));
			}

			if (needNotify)
			{
				needSendNotMountedDisk.Add(archiveDrive.DriveName);
			}
		}

		// One event is raised only if at least one drive failed, and it carries all their names as
		// a local system event in the Storage category.
		if (needSendNotMountedDisk.Count > 0)
		{
			CoreEventDispatcher.DistributeCoreEvent(
				Gardalor.RealTimeFrameProviding.CoreEvent.CreateSystemEvent(
					new Gardalor.RealTimeFrameProviding.DetectedProblemsWithFunctioningHddsEvent(needSendNotMountedDisk),
					SystemInitiators.GetInitiator(Gardalor.SystemInitiatorTypes.Local),
					Gardalor.RealTimeFrameProviding.EventCategories.Storage)
			);
		}

		// Runs whether or not any drive was added. It gets the full archiveDrivesList and the
		// value 1024L * 1024L * 16L = 16,777,216.
		archive.InitializeNewArchive(archiveConfig, archiveDrivesList, archiveDeepnessMaxHoleResolver, 1024L * 1024L * 16L, false, false);

	}

	/// <summary>
	/// Загружает идентификатор основного архива из конфигурации предыдущей версии
	/// </summary>
	/// <param name="archiveConfig">Конфигурация архива пользователя</param>
	public static void LoadArchiveGuidFromOldVerConf(ArchiveConfig archiveConfig)
	{
		// Legacy file whose first 16 bytes hold the archive id.
		string confFile = ArchivePaths.GetArchiveIdFilePath();
		Guid oldGuid = Guid.Empty;
		try
		{
			if (FileHelper.FileExists2(confFile))
			{
				Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Found the file of the old archive configuration {0} - Make an update", confFile));
				byte[] guidBytes = new byte[16];
				using (MemoryStream ms = new MemoryStream(FileHelper.ReadFileBytes(confFile)))
				{
					// A file shorter than 16 bytes leaves oldGuid empty. Bytes after the first 16
					// are ignored.
					if (ms.Read(guidBytes, 0, 16) == 16)
					{
						oldGuid = new Guid(guidBytes);
					}
				}
			}
		}
		catch (Exception exception)
		{
			Logger.UnhandledException(exception, "");
		}

		// Runs after the try, whether or not the read worked, so one call uses up the legacy file.
		FileHelper.DeleteFile(confFile);

		if (oldGuid != Guid.Empty)
		{
			// Only a non-empty id replaces the config's ArchiveId and sets DisableForOldVersion.
			// An empty or unreadable file leaves the config as it was.
			archiveConfig.ArchiveId = oldGuid;
			archiveConfig.FirebirdConfig.DisableForOldVersion = true;
		}
	}

	/// <summary>
	/// Выводит в лог инфо о дисках из системы
	/// </summary>
	/// <param name="archiveDrivesService">Экземпляр сервиса по работе с логическими дисками</param>
	public static void PrintDrivesInfo(ArchiveDriveService archiveDrivesService)
	{
		try
		{
			Logger.GetLogger("ArchiveActions").LogInfo(string.Format("We start the output of information about the available location on logical disks."));
			// Sizes are divided by 1024 twice in integer arithmetic, so the fraction is cut off.
			// For example, 1,610,612,736 bytes prints as 1536Mb.
			foreach (DriveInfo driveInfo in archiveDrivesService.GetUnfilteredLogicalDrives())
			{
				if (DriveReadiness.GetReadyStateBound(driveInfo, 1000 * 60))
				{
					Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Discovered disc {0}: RootDirectory={1}, DriveFormat={2}, DriveType={3}, VolumeLabel={4}, TotalSize={5}Mb, TotalFreeSpace={6}Mb, AvailableFreeSpace={7}Mb",
						driveInfo.Name, driveInfo.RootDirectory, driveInfo.DriveFormat, driveInfo.DriveType.ToString(), driveInfo.VolumeLabel, driveInfo.TotalSize / 1024 / 1024, driveInfo.TotalFreeSpace / 1024 / 1024, driveInfo.AvailableFreeSpace / 1024 / 1024));
				}
			}
		}
		catch (Exception exception)
		{
			// One exception ends the whole listing, and drives not yet printed are not logged.
			Logger.UnhandledException(exception, "archive init dffdfdikff");
		}
	}

	/// <summary>
	/// Обратная совместимость инициализации архива (переход с 12 на 13 версию)
	/// </summary>
	/// <param name="logicConfName">Имя конфигурационного файла логического диска</param>
	/// <param name="archiveDriveSettings">Настройки архива</param>
	/// <param name="ringId">Идентификатор кольца</param>
	private static void InitArchive_UpgradeFrom12to13(string logicConfName, Gardalor.Config.ArchiveDriveSettings archiveDriveSettings, Guid ringId)
	{
		// Backward compatibility
		string logicDriveIdFileName = Path.Combine(archiveDriveSettings.DriveName, archiveDriveSettings.Path, "drive.conf");
		// drive.conf is looked for in the same folder where the new ArchiveLogicDrive.xml would
		// go.
		if (FileHelper.FileExists2(logicDriveIdFileName))
		{
			Logger.GetLogger("ArchiveActions").LogInfo(string.Format("Found old logical disk configuration file {0}", logicDriveIdFileName));
			ArchiveLogicDriveConfig outNewLogicDriveConfig = null;

			try
			{
				// Пробуем поднять информаю о кольце из старого файла, если получится тогда формируем конфигурацию логического диска старого сервера
				using (MemoryStream ms = new MemoryStream(FileHelper.ReadFileBytes(logicDriveIdFileName)))
				{
					byte[] guidBytes = new byte[16];
					// The first 16 bytes become the Guid passed to the new config. ringId comes
					// from the caller, the base directory is DriveName plus Path, and Firebird is
					// turned on.
					if (ms.Read(guidBytes, 0, guidBytes.Length) == 16)
					{
						outNewLogicDriveConfig = new ArchiveLogicDriveConfig(logicConfName, new Guid(guidBytes), ringId, Path.Combine(archiveDriveSettings.DriveName, archiveDriveSettings.Path))
							{ IsUseFirebird = true };
					}
				}
			}
			catch (Exception exception)
			{
				Logger.UnhandledException(exception, "");
			}

			if (outNewLogicDriveConfig is not null)
			{
				// The legacy file is deleted only once the new xml is seen on disk. If writing
				// fails, drive.conf is kept, and the conversion is tried again on the next call.
				outNewLogicDriveConfig.Serialize();
				if (FileHelper.FileExists2(logicConfName))
				{
					FileHelper.DeleteFile(logicDriveIdFileName);
				}
			}
		}
	}
}
