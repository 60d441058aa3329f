/*
 * Orders brand name strings so that the brand names of five built-in device types come first,
 * followed by every other name. Names within each group are sorted alphabetically, ignoring case.
 * The constructor looks up those device type ids in the supplied model dictionary once and keeps
 * the resulting names in TopBrandNames. Compare then checks that list on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.IpDevices.Registration;
using Configurator.Common;

namespace Configurator.TabCameras.TabConnection
{
    /// <summary> Класс для сортировки имён моделей в выпадающем списке.
    /// Первый параметр - TopBrandNames - имена моделей которые должны быть отображены в первую очередь,
    /// отсортированные по алфавиту. Остальные модели выводятся далее в алфавитном порядке.
    /// </summary>
    internal class BrandNameComparer : IComparer<string>
    {
        #region Fields
        private readonly Dictionary<Guid, DevType_RegInfo> _allModels;

        public readonly List<string> TopBrandNames;

        #endregion Fields

        #region Ctor
        public BrandNameComparer(Dictionary<Guid, DevType_RegInfo> allModels)
        {
            _allModels = allModels;
            // This must run after _allModels is assigned, because GetTopBrands reads that field.
            TopBrandNames = GetTopBrands();
        }

        #endregion Ctor

        #region Public methods

        private List<string> GetTopBrands()
        {
            var topBrandIds = new List<Guid>()
            {
                DeviceHelper.PerseeDeviceGuid,
                DeviceHelper.HttpDeviceGuid,
                DeviceHelper.OnvifDeviceGuid,
                DeviceHelper.PsiaDeviceGuid,
                DeviceHelper.RtpDeviceGuid
            };
            var topBrandNames = new List<string>();

            // A null dictionary gives an empty list, so Compare falls back to plain
            // case-insensitive alphabetical order for all names.
            if (_allModels == null)
                return topBrandNames;

            foreach(var id in topBrandIds)
            {
                // Ids that are absent from the dictionary are skipped silently, so the list can
                // hold fewer than five names.
                if (_allModels.ContainsKey(id))
                    topBrandNames.Add(_allModels[id].DevTypeBrandName);
            }
            return topBrandNames;
        }
        public int Compare(string brandName1, string brandName2)
        {
            if (brandName1 == brandName2)
                return 0;

            // The Contains checks are exact and case-sensitive, while the ordering ignores case.
            // For example, if the list holds "ONVIF", then Compare("ONVIF", "Axis") returns -1 and
            // Compare("Axis", "ONVIF") returns 1.
            if (TopBrandNames.Contains(brandName1) && TopBrandNames.Contains(brandName2))
                return String.Compare(brandName1, brandName2, StringComparison.InvariantCultureIgnoreCase);

            if (TopBrandNames.Contains(brandName1))
                return -1;

            if (TopBrandNames.Contains(brandName2))
                return 1;

            return String.Compare(brandName1, brandName2, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion Public methods
    }
}
