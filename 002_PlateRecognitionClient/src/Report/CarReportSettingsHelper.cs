/*
 * Turns settings-view filters into sets of car plates and into raw archive query options. The two
 * Get methods scan the car catalogue and return the whitespace-free plate numbers of cars that
 * match the selected groups or an owner last-name fragment. FillGroupOptions splits a list of
 * values into RawQueryOptions of at most twenty equality comparisons each. AddDirectionOptions
 * appends the same direction comparisons to every option already in the list, so only options
 * present when it runs receive them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PlateRecognition.Client.Common;
using PlateRecognition.Common;
using PlateRecognition.Migration;

namespace PlateRecognition.Client.Report
{
    static class CarReportSettingsHelper
    {
        /// <summary>
        /// Returns true as soon as any of the car's groups has an id in the filter list, and false
        /// for a car with no groups.
        /// </summary>
        private static bool FilterByGroup(List<CarGroup> carGroups, List<Guid> filterGroupIds)
        {
            foreach (CarGroup dbGroup in carGroups)
            {
                if (filterGroupIds.Any(groupId => groupId == dbGroup.Id))
                {
                    return true;
                }
            }

            return false;
        }

        private const int CarIdsPartSize = 20;
        /// <summary>
        /// An empty group filter yields an empty set instead of all cars. The HashSet merges cars
        /// that share a normalized plate number.
        /// </summary>
        public static HashSet<string> GetGroupFilterCarIds(List<CarRecord> allCars, List<Guid> filterGroupIds)
        {
            bool isSearchByGroup = filterGroupIds.Count > 0;
            var filterCarIds = new HashSet<string>();

            foreach (var carRecord in allCars)
            {
                if (isSearchByGroup && FilterByGroup(carRecord.Groups, filterGroupIds))
                {
                   
                        string licensePlateNumber = carRecord.GetLicensePlateNumberWithOutWhitespace();
                        filterCarIds.Add(licensePlateNumber);
                }
            }
            return filterCarIds;
        }

        public static HashSet<string> GetLastNameFilterCarIds(List<CarRecord> allCars, string filterLastName)
        {
            // Matching is a case-insensitive substring test done with ToLower, so "iva" matches
            // "Ivanov". A null or empty filter yields an empty set.
            bool isFilterByLastName = !string.IsNullOrEmpty(filterLastName);
            var filterCarIds = new HashSet<string>();

            foreach (var carRecord in allCars)
            {
                if (isFilterByLastName && carRecord.CarOwnerSecondName.ToLower().Contains(filterLastName.ToLower()))
                {
                   
                    string licensePlateNumber = carRecord.GetLicensePlateNumberWithOutWhitespace();
                    filterCarIds.Add(licensePlateNumber);
                }
            }
            return filterCarIds;
        }

        /// <summary>
        /// columnNumbers and comparisons are filled in parallel with groupFilterCarIds so that
        /// index j of all three lists describes one equality comparison.
        /// </summary>
        public static void FillGroupOptions(List<string> groupFilterCarIds, List<Gardalor.Archiving.RawQueryOptions> queryOptionsList)
        {
            List<int> columnNumbers = new List<int>();
            List<Gardalor.Archiving.ArchiveDbDataComparisonTypes> comparisons = new List<Gardalor.Archiving.ArchiveDbDataComparisonTypes>();

            for (int j = 0; j < groupFilterCarIds.Count; j++)
            {
                columnNumbers.Add((int)ArchiveSqlHelpers.ArchiveDbColumns.VideoFaceModificationTypeArchiveGroupId);
                comparisons.Add(Gardalor.Archiving.ArchiveDbDataComparisonTypes.Equal);
            }

            // For an empty input, the caller's list gains the value "-1" and one part with a
            // single comparison is still built.
            if (!groupFilterCarIds.Any())
            {
                columnNumbers.Add((int)ArchiveSqlHelpers.ArchiveDbColumns.VideoFaceModificationTypeArchiveGroupId);
                comparisons.Add(Gardalor.Archiving.ArchiveDbDataComparisonTypes.Equal);
                groupFilterCarIds.Add("-1");
            }

            // Ceiling division: for example, 45 values give (45 + 19) / 20 = 3 parts holding 20,
            // 20 and 5 comparisons.
            int partsCount = (groupFilterCarIds.Count + CarIdsPartSize - 1) / CarIdsPartSize;

            for (int i = 0; i < partsCount; i++)
            {
                var part = new Gardalor.Archiving.RawQueryOptions();
                var colParts = new List<int>();
                var compParts = new List<Gardalor.Archiving.ArchiveDbDataComparisonTypes>();
                var valParts = new List<object>();

                for (int j = i * CarIdsPartSize; j < (i + 1) * CarIdsPartSize; j++)
                {
                    if (j < groupFilterCarIds.Count)
                    {
                        colParts.Add(columnNumbers[j]);
                        compParts.Add(comparisons[j]);
                        valParts.Add(groupFilterCarIds[j]);
                    }
                }

                part.AddComparison(colParts, compParts, valParts);

                queryOptionsList.Add(part);
            }
        }

        /// <summary>
        /// Every option receives the full set of direction comparisons. An empty selection adds
        /// empty lists, and an empty option list adds nothing.
        /// </summary>
        public static void AddDirectionOptions(List<Gardalor.Archiving.RawQueryOptions> queryOptionsList, List<int> selectedDirs)
        {
            var directionCondition = new List<object>();
            var colDirection = new List<int>();
            var compDirection = new List<Gardalor.Archiving.ArchiveDbDataComparisonTypes>();

            foreach (var direction in selectedDirs)
            {
                directionCondition.Add(direction);
                colDirection.Add((int)ArchiveSqlHelpers.ArchiveDbColumns.AutoVprsDirection);
                compDirection.Add(Gardalor.Archiving.ArchiveDbDataComparisonTypes.Equal);
            }

            foreach (Gardalor.Archiving.RawQueryOptions queryOptions in queryOptionsList)
            {
                queryOptions.AddComparison(colDirection, compDirection, directionCondition);
            }
        }
    }
}
