using System.Globalization;

namespace Gardalor.Config
{
    /// <summary>The language a licence is for, as the user reads it.</summary>
    public static class LicLanguageHelper
    {
        public static string CultureToString(string cultureName)
        {
            return string.IsNullOrEmpty(cultureName) ? string.Empty : new CultureInfo(cultureName).NativeName;
        }
    }
}
