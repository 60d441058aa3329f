/*
 * Shortens a channel or object name for use in a header, falling back to a localized root-object
 * name when the name is null.
 */
using Gardalor;
using Localization;

namespace Configurator.Common
{
    internal static class ChannelAndObjectNameFitter
    {
        private const int SymbolsDefaultMaxCount = 60;

        public static string TrimObjectNameForHeader(ISecObjectOrChanelDescription secObjectDescription)
        {
            string name = secObjectDescription.Name ?? Localization.Strings.Configurator.ChannelsGroupEditor.RootObjectName;

            string retName;

            if (name.Length < SymbolsDefaultMaxCount)
            {
                retName = name;
            }
            else
            {
                // Names of 60 or more characters become their first 57 characters plus "...", so a
                // 75-character name comes out exactly 60 long.
                retName = name.Substring(0, SymbolsDefaultMaxCount - 3) + "...";
            }

            return retName;
        }
    }
}
