using System.IO;

namespace Gardalor.GUI.Authentication
{
    /// <summary>Where the sign-in history is kept: a file in the program's config folder.</summary>
    public class AuthHistoryPathProvider
    {
        private const string HistoryFileName = "AuthHistory.json";

        public AuthHistoryPathProvider(string configPath)
        {
            HistoryFilePath = Path.Combine(configPath, HistoryFileName);
        }

        public string HistoryFilePath { get; }
    }
}
