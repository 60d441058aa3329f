using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Resources;

namespace Localization
{
    /// <summary>
    /// Reads the string tables of this assembly (Localization.Strings.*) by key; a key that names no
    /// table or no entry translates to itself.
    /// </summary>
    public class LocalizationManager : ILocalizationManager
    {
        private readonly ConcurrentDictionary<string, ResourceManager> _tables = new ConcurrentDictionary<string, ResourceManager>();

        private static readonly HashSet<string> ResourceNames = new HashSet<string>(typeof(LocalizationManager).Assembly.GetManifestResourceNames());

        public static LocalizationManager Instance { get; } = new LocalizationManager();

        /// <summary>
        /// The language the texts are shown in: the user interface culture.
        /// </summary>
        public System.Globalization.CultureInfo CurrentLanguage => System.Globalization.CultureInfo.CurrentUICulture;

        public string Translate(string key)
        {
            int lastDot = key?.LastIndexOf('.') ?? -1;
            if (lastDot <= 0)
            {
                return key;
            }

            string table = ResolveTable(key.Substring(0, lastDot));
            ResourceManager resourceManager = _tables.GetOrAdd(table, name => new ResourceManager(name, typeof(LocalizationManager).Assembly));
            try
            {
                return resourceManager.GetString(key.Substring(lastDot + 1)) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }

        /// <summary>
        /// A table that is also the place of other tables can't be a class and a namespace at once: its
        /// keys are kept in the table NameTables.Main and the tables under it in NameTables.Table (see
        /// Strings.FaceRecognitionPlugin), so a path that names no table is looked up in that form.
        /// </summary>
        private static string ResolveTable(string path)
        {
            string[] parts = path.Split('.');
            for (int i = parts.Length; i >= 0; i--)
            {
                string[] tableParts = (string[])parts.Clone();
                if (i < parts.Length)
                {
                    tableParts[i] += "Tables";
                }

                string table = "Localization.Strings." + string.Join(".", tableParts) + (i == parts.Length - 1 ? ".Main" : string.Empty);
                if (ResourceNames.Contains(table + ".resources"))
                {
                    return table;
                }
            }

            return "Localization.Strings." + path;
        }
    }
}
