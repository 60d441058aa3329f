/*
 * Imports car records and groups from a semicolon-separated file into a plate database cache. A
 * caller first runs the file-picker dialog, which stores the chosen path. It then awaits
 * ImportAsync, which reads that stored path, so a successful pick must come first. The reader
 * turns rows into new groups and records. It matches group names against the cache's groups plus
 * groups created earlier in the same file. The import adds every new group, then updates or adds
 * each record by plate match, and leaves a user-facing result text in Msg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Win32;
using PlateRecognition.Common;
using PlateRecognition.Client.Common;
using static PlateRecognition.Common.PlateRecognitionCommon;

namespace PlateRecognition.Client.ImportExport {
    class CarDatabaseImporter {
        /// <summary>
        /// Result text for the caller. It is set when the dialog fails and on every outcome of
        /// ImportAsync; a cancelled dialog leaves it unchanged.
        /// </summary>
        public string Msg;
        /// <summary>
        /// Set only when the dialog is confirmed; ReadRecordsFromCsvFile opens this path.
        /// </summary>
        string _fullPathFileName;
        readonly PlateDatabaseClientCache _carClientCache;

        public CarDatabaseImporter(PlateDatabaseClientCache carClientCache) {
            _carClientCache = carClientCache;
        }

        /// <summary>
        /// Shows a modal open-file dialog limited to .csv files. It returns true and keeps the path
        /// only when the user confirms. IO errors and any other exception are logged, set Msg, and
        /// return false instead of propagating.
        /// </summary>
        public bool ShowCsvFileImportDialogSynchronously() {
            try {
                OpenFileDialog importFileDialog = new OpenFileDialog {
                    CheckPathExists = true,
                    Title = Localization.Strings.AutoVPRSPlugin.Catalog.ImportFile,
                    Filter = "Csv Files (*.csv)|*.csv"
                };
                bool? dialogResult = importFileDialog.ShowDialog();

                // ShowDialog returns a nullable bool, so both null and false count as cancellation
                // here.
                if (dialogResult == true) {
                    _fullPathFileName = importFileDialog.FileName;
                    return true;
                } else {
                    return false;
                }
            } catch (System.IO.IOException ex) {
                Msg = Localization.Strings.AutoVPRSPlugin.CarCatalog.ImportFileAccessErrore;
                Logger.LogException(ex, Msg);

                return false;
            } catch (Exception ex) {
                Msg = Localization.Strings.AutoVPRSPlugin.CarCatalog.ImportErrorMsg;
                Logger.LogException(ex, "");
                return false;
            }
        }

        /// <summary>
        /// The cache is read before the try block, so a failure in these two calls propagates to
        /// the caller instead of setting Msg.
        /// </summary>
        public async Task<bool> ImportAsync() {
            List<CarRecord> carCatalogRecords = await _carClientCache.GetRecordsAsync();
            List<CarGroup> carCatalogGroups = await _carClientCache.GetGroupsAsync();

            try {
                RecordsGroupsSnapshot snapshot = ReadRecordsFromCsvFile(carCatalogGroups);
                List<CarRecord> recordsFromCsvFile = snapshot.Records;
                List<CarGroup> groupsFromCsvFile = snapshot.Groups;

                // Groups are added first, ahead of any record that refers to them.
                foreach (CarGroup group in groupsFromCsvFile) {
                    await _carClientCache.AddGroupAsync(group);
                }

                foreach (CarRecord itemCvsRecord in recordsFromCsvFile) {
                    // The first catalog record whose Like accepts the file row's plate is
                    // overwritten field by field; if none matches, the file row is added as a new
                    // record.
                    CarRecord recordInCatalog = carCatalogRecords.FirstOrDefault(rec => rec.Like(itemCvsRecord.LicensePlateNumber));
                    if (recordInCatalog != null) {
                        recordInCatalog.ExternalId = itemCvsRecord.ExternalId;
                        recordInCatalog.ExternalSysId = itemCvsRecord.ExternalSysId;
                        recordInCatalog.ExternalOwnerId = itemCvsRecord.ExternalOwnerId;

                        recordInCatalog.CarColor = itemCvsRecord.CarColor;
                        recordInCatalog.CarOwnerSecondName = itemCvsRecord.CarOwnerSecondName;
                        recordInCatalog.CarOwnerThirdName = itemCvsRecord.CarOwnerThirdName;
                        recordInCatalog.CarModel = itemCvsRecord.CarModel;
                        recordInCatalog.CarOwnerFirstName = itemCvsRecord.CarOwnerFirstName;
                        // Groups and the other copied fields are replaced, not merged. The catalog
                        // record keeps its own plate number.
                        recordInCatalog.Groups = itemCvsRecord.Groups;
                        recordInCatalog.AdditionalInfo = itemCvsRecord.AdditionalInfo;

                        await _carClientCache.UpdateRecordAsync(recordInCatalog);
                    } else {
                        await _carClientCache.AddRecordAsync(itemCvsRecord);
                    }
                }

                // The count covers record rows only, updates and additions together;
                // group-definition rows are not counted.
                Msg = string.Format(Localization.Strings.AutoVPRSPlugin.CarCatalog.ImportSuccess, recordsFromCsvFile.Count);
                return true;
            } catch (Exception ex) {
                // Any failure while reading or writing, including a failed number conversion,
                // reports the file-access message; cache calls already made are not undone here.
                Msg = Localization.Strings.AutoVPRSPlugin.CarCatalog.ImportFileAccessErrore;
                Logger.LogException(ex, Msg);
                return false;
            }
        }


        /// <summary>
        /// Parses the file into new groups and records without touching the cache. Rows with an
        /// empty plate define groups, and all other rows define records. Only groups not already
        /// known are returned.
        /// </summary>
        RecordsGroupsSnapshot ReadRecordsFromCsvFile(List<CarGroup> allCarCatalogGroups) {
            List<CarRecord> records = new List<CarRecord>();
            List<CarGroup> newGroups = new List<CarGroup>();
            // Copies the list so that groups added during parsing stay out of the caller's list.
            allCarCatalogGroups = allCarCatalogGroups.ToList();

            // FileShare.ReadWrite lets the file be read while another program still has it open
            // for writing.
            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(new System.IO.FileStream(_fullPathFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))) {
                string line = streamReader.ReadLine();

                while (line != null) {
                    string[] carProperties = line.Split(';');
                    if (carProperties.Length < 12) {
                        // A row with fewer than 12 fields, such as a blank line, is skipped.
                        line = streamReader.ReadLine();
                        continue;
                    }

                    // Columns: 0 plate, 2 surname, 3 first name, 4 patronymic, 5 department, 6
                    // appointment, 7 phone, 8 address, 9 model, 10 color, 11 group names; 12 to 14
                    // are optional group settings.
                    string plateNumber = carProperties[0];
                    string license = carProperties[1];
                    string name = carProperties[3];
                    string surname = carProperties[2];
                    string patronymic = carProperties[4];
                    string phone = carProperties[7];
                    string address = carProperties[8];
                    string department = carProperties[5];
                    string appointment = carProperties[6];
                    string carModel = carProperties[9];
                    string carColor = carProperties[10];
                    string carGroupText = carProperties[11];
                    // Missing optional columns default to empty text, sound off and logging off. A
                    // group row therefore needs column 12, because Convert.ToInt32 throws on an
                    // empty string and the import ends in its error branch.
                    string carGroupDefaultVolitionString = carProperties.Length > 12 ? carProperties[12] : string.Empty;
                    string carGroupEnableSoundString = carProperties.Length > 13 ? carProperties[13] : "0";
                    string carGroupLogEventsString = carProperties.Length > 14 ? carProperties[14] : "0";

                    // An empty plate marks a group-definition row. Column 11 holds one group name,
                    // created only if no known group is Like it.
                    if (plateNumber == string.Empty) {
                        bool groupIsExist = allCarCatalogGroups.Exists(c => c.Like(carGroupText));
                        if (groupIsExist == false) {
                            int volition = Convert.ToInt32(carGroupDefaultVolitionString);
                            // Flags are written as integers: "1" gives true and "0" gives false,
                            // and any nonzero value counts as true.
                            bool sound = Convert.ToBoolean(Convert.ToInt32(carGroupEnableSoundString));
                            bool log = Convert.ToBoolean(Convert.ToInt32(carGroupLogEventsString));
                            CarGroup carGroup = new CarGroup(Guid.NewGuid(), carGroupText, volition, sound, log);
                            newGroups.Add(carGroup);
                            // Adding the group to the working list lets a later row in the same
                            // file find it and skip a duplicate.
                            allCarCatalogGroups.Add(carGroup);
                        }
                    } else {
                        // Column 11 is a comma-separated list, so "Staff,Guests" gives two names.
                        // Unknown non-empty names become new groups with volition -1.
                        string[] carGroupNames = carGroupText.Split(',');
                        var groupsToAdd = carGroupNames.Where(grName => !allCarCatalogGroups.Exists(c => c.Like(grName)))
                            .Where(a => !string.IsNullOrEmpty(a))
                            .Select(grName => new CarGroup(Guid.NewGuid(), grName, -1))
                            .ToList();
                        newGroups.AddRange(groupsToAdd);
                        allCarCatalogGroups.AddRange(groupsToAdd);
                        // Picks every known group, old or new, that is Like a listed name; empty
                        // names from stray commas are ignored.
                        List<CarGroup> groups = allCarCatalogGroups.Where(carCatalogGroup => carGroupNames.Any(grName => !string.IsNullOrEmpty(grName) && carCatalogGroup.Like(grName))).ToList();

                        // Department, appointment and phone are appended, each prefixed by ", "
                        // when non-empty. For example, an empty address with department "Sales"
                        // gives ", Sales", which the next step trims to "Sales".
                        address = address + GetAdditinalString(department) + GetAdditinalString(appointment) + GetAdditinalString(phone);
                        if (address.StartsWith(", ")) {
                            address = address.Remove(0, 2);
                        }

                        // Uses invariant culture rules, so "ab123" becomes "AB123".
                        plateNumber = plateNumber.ToUpperInvariant();

                        // External IDs are blank for file rows. When a row matches an existing
                        // record, ImportAsync copies these blanks over that record's IDs.
                        CarRecord record = new CarRecord {
                            ExternalId = string.Empty,
                            ExternalSysId = string.Empty,
                            ExternalOwnerId = string.Empty,
                            LicensePlateNumber = plateNumber.ToUpperInvariant(),
                            CarModel = carModel,
                            CarColor = carColor,
                            CarOwnerSecondName = surname,
                            CarOwnerFirstName = name,
                            CarOwnerThirdName = patronymic,
                            AdditionalInfo = address,
                            Groups = groups
                        };

                        records.Add(record);
                    }

                    line = streamReader.ReadLine();
                }
            }

            return new RecordsGroupsSnapshot(newGroups, records);
        }

        /// <summary>
        /// Returns ", " followed by the text, or an empty string for null or empty input, so absent
        /// fields add no separator.
        /// </summary>
        string GetAdditinalString(string s) {
            if (string.IsNullOrEmpty(s)) {
                return string.Empty;
            }

            return ", " + s;
        }
    }

    /// <summary>
    /// Read-only holder for the result of one file read: the groups to add and the records to
    /// update or add.
    /// </summary>
    class RecordsGroupsSnapshot {
        public RecordsGroupsSnapshot(List<CarGroup> groups, List<CarRecord> records) {
            Groups = groups;
            Records = records;
        }

        public List<CarGroup> Groups { get; }
        public List<CarRecord> Records { get; }
    }
}
