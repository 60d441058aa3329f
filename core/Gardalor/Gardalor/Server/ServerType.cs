using System;

namespace Gardalor.Server
{
    /// <summary>
    /// What kind of server installation an update package is made for. Two server types are equal
    /// when all their parts are, so a type can key the packages prepared for it.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ServerType
    {
        public InstallationTypes InstallationType { get; set; }

        public bool IsNvrMode { get; set; }

        public OSType OsType { get; set; }

        public Platforms Platform { get; set; }

        public ServerEditions ServerEdition { get; set; }

        public override bool Equals(object obj)
        {
            return obj is ServerType other
                && InstallationType == other.InstallationType
                && IsNvrMode == other.IsNvrMode
                && OsType == other.OsType
                && Platform == other.Platform
                && ServerEdition == other.ServerEdition;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>The parts joined by "_" (WithInstallation_False_Windows_x64_Lite), as package names carry it.</summary>
        public override string ToString()
        {
            return string.Join("_", InstallationType, IsNvrMode, OsType, Platform, ServerEdition);
        }

        /// <summary>Reads a type written by ToString; false for any other text.</summary>
        public static bool TryParse(string text, out ServerType serverType)
        {
            serverType = null;
            var parts = (text ?? string.Empty).Split('_');
            // The edition "Universal_net6" itself holds a "_".
            if (parts.Length < 5
                || !Enum.TryParse(parts[0], out InstallationTypes installationType)
                || !bool.TryParse(parts[1], out bool isNvrMode)
                || !Enum.TryParse(parts[2], out OSType osType)
                || !Enum.TryParse(parts[3], out Platforms platform)
                || !Enum.TryParse(string.Join("_", parts, 4, parts.Length - 4), out ServerEditions serverEdition))
            {
                return false;
            }
            serverType = new ServerType
            {
                InstallationType = installationType,
                IsNvrMode = isNvrMode,
                OsType = osType,
                Platform = platform,
                ServerEdition = serverEdition
            };
            return true;
        }
    }
}
