using System.Collections.Concurrent;

namespace Dalledor.Localization
{
    /// <summary>The texts of one language by string id.</summary>
    public sealed class Locale
    {
        private readonly ConcurrentDictionary<string, string> _strings = new ConcurrentDictionary<string, string>();

        public static Locale Current { get; } = new Locale();

        public void Add(string stringId, string text) => _strings[stringId] = text;

        /// <summary>
        /// The text of the id; without one, the default text, else the id's last part (the name the
        /// code gives it).
        /// </summary>
        public string GetString(string stringId, string defaultText = null)
        {
            if (_strings.TryGetValue(stringId, out var text))
                return text;
            return defaultText ?? stringId.Substring(stringId.LastIndexOf('.') + 1);
        }
    }
}
