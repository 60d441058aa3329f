using System.IO;

namespace Gardalor
{
    /// <summary>The program's folder settings.</summary>
    public static class Settings
    {
        public static DataSettings Ds { get; } = new DataSettings();

        public static WorkingSettings Wt { get; } = new WorkingSettings();

        /// <summary>The folders the program keeps its data in, under AppDataPaths.DataFolder.</summary>
        public class DataSettings
        {
            /// <summary>Where update installers are unpacked and update packages prepared.</summary>
            public string UpdateDir
            {
                get { return Path.Combine(AppDataPaths.DataFolder, "Update"); }
            }
        }

        /// <summary>What the installation left for the program to read.</summary>
        public class WorkingSettings
        {
            /// <summary>
            /// The edition the installation wrote to the data folder's ProductEdition file ("ultra",
            /// say); empty when there is none.
            /// </summary>
            public string ServerProductEdition()
            {
                var path = Path.Combine(AppDataPaths.DataFolder, "ProductEdition");
                return File.Exists(path) ? File.ReadAllText(path).Trim() : string.Empty;
            }
        }
    }
}
