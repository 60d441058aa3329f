using System.Collections.Generic;
using System.Linq;
using Dalledor.Setup.Settings;

namespace Dalledor.Algorithms
{
    public static class SettingUtility
    {
        /// <summary>The settings an object holds in its public properties.</summary>
        public static IEnumerable<IGeneralSetting> GetSettings(object holder)
        {
            return holder.GetType().GetProperties()
                .Where(p => typeof(IGeneralSetting).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => (IGeneralSetting)p.GetValue(holder))
                .Where(s => s != null)
                .ToArray();
        }
    }
}
