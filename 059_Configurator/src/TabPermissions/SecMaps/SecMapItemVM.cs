/*
 * Wraps one security map as a checkable list row, with the map's name as text and an icon chosen
 * by its grid type. Without a map, the row has no icon and carries only text and flags.
 */
using System;
using System.Windows.Media;
using Gardalor;
using Gardalor.Config;
using GUISDK.Helpers;
using GUISDK.Themes;

namespace Configurator.TabPermissions.SecMaps
{
    class SecMapItemVm : CheckableItemWithHeader
    {
        public SecMap SecMap { get; }

        public PathGeometry Icon
        {
            get { return NotifyPropertyGet(() => Icon); }
            private set { NotifyPropertySet(() => Icon, value); }
        }

        public SecMapItemVm(bool isReadOnly, bool isEnabled, string text, SecMap secMap = null)
        {
            IsReadOnly = isReadOnly;
            IsEnabled = isEnabled;
            TextDescription = text;
            SecMap = secMap;
            IsHeader = false;
            if (secMap == null)
            {
                return;
            }
            var historyCaption = "undefiend";
            var gripType = "undefiend";
            // A missing icon does not stop the row from being built. The failure is logged with
            // the map name and grid type, which still read as the placeholder if it happened
            // before they were assigned.
            try 
            {
                Icon = PathIconDictionary.GetTemplateByName(secMap.GridType.GetDescription());
                historyCaption = SecMap.Name;
                gripType = SecMap.GridType.ToString();
            }
            catch (Exception exc)
            {
                Logger.LogDebugException(exc, "Error while loading path icon to secMap = " + historyCaption + "; gripType = " + gripType);
            }
        }
    }
}
