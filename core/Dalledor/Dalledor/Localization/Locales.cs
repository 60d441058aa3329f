using System.Collections;
using System.Reflection;
using System.Resources;

namespace Dalledor.Localization
{
    /// <summary>Loads the texts an assembly carries in its "*.Locales.resources" resources into the current locale.</summary>
    public static class Locales
    {
        public static void LoadFromAssembly(Assembly assembly)
        {
            foreach (var name in assembly.GetManifestResourceNames())
            {
                if (!name.EndsWith(".Locales.resources"))
                    continue;
                using (var stream = assembly.GetManifestResourceStream(name))
                using (var reader = new ResourceReader(stream))
                {
                    foreach (DictionaryEntry entry in reader)
                        Locale.Current.Add((string)entry.Key, entry.Value as string);
                }
            }
        }
    }
}
