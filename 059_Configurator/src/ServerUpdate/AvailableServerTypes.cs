/*
 * Describes which server types belong to each server edition and merges the types of two editions
 * for an update. Every type is for Windows with NVR mode off and combines an installation type and
 * a platform with an edition. Each public property builds new ServerType objects and a new list on
 * every read. The static map, by contrast, calls the list properties once, at type initialization,
 * and keeps those lists for the life of the process. GetServerTypesByServerEdition checks both
 * editions against that map and returns a new list merged from the stored lists, so callers can
 * change the returned list without touching the map.
 */
using Gardalor;
using Gardalor.Server;
using System.Collections.Generic;
using System.Linq;

namespace Configurator.ServerUpdate
{
    internal static class AvailableServerTypes
    {
        /// <summary>
        /// Its keys are the only editions GetServerTypesByServerEdition accepts; any other
        /// ServerEditions value makes it throw. These lists are built once, and the same ServerType
        /// instances are placed by reference into every merged result, so changing one of those
        /// objects changes later results too.
        /// </summary>
        private static readonly Dictionary<ServerEditions, IList<ServerType>> ServerEditionToServerTypes =
            new Dictionary<ServerEditions, IList<ServerType>>
            {
                { ServerEditions.Lite, LiteServerTypes },
                { ServerEditions.Ultra, UltraServerTypes },
                { ServerEditions.Universal, UniversalServerTypes },
                { ServerEditions.Universal_net6, UniversalNet6ServerTypes },
            };

        /// <summary>
        /// Gives four types: Windows x64 and x86, each with an installer and standalone. A new list
        /// with new objects comes back on each read, so two reads never share instances.
        /// </summary>
        public static IList<ServerType> LiteServerTypes
        {
            get
            {
                return new List<ServerType>
                {
                    ServerX64Lite,
                    ServerX86Lite,
                    StandaloneX64Lite,
                    StandaloneX86Lite
                };
            }
        }

        /// <summary>
        /// Has the same four platform and installation combinations as the Lite list, with the
        /// Ultra edition.
        /// </summary>
        public static IList<ServerType> UltraServerTypes
        {
            get
            {
                return new List<ServerType>
                {
                    ServerX64Ultra,
                    ServerX86Ultra,
                    StandaloneX64Ultra,
                    StandaloneX86Ultra
                };
            }
        }

        /// <summary>
        /// Has the same four combinations again, for the Universal edition.
        /// </summary>
        public static IList<ServerType> UniversalServerTypes
        {
            get
            {
                return new List<ServerType>
                {
                    ServerX64Universal,
                    ServerX86Universal,
                    StandaloneX64Universal,
                    StandaloneX86Universal
                };
            }
        }

        /// <summary>
        /// Holds only the x64 variants and reuses the Universal entries, so its ServerType objects
        /// carry ServerEditions.Universal, not Universal_net6, and no x86 type is offered.
        /// </summary>
        public static IList<ServerType> UniversalNet6ServerTypes
        {
            get
            {
                return new List<ServerType>
                {
                    ServerX64Universal,
                    StandaloneX64Universal
                };
            }
        }

        /// <summary>
        /// Each single-type property below sets Windows, NVR mode off, and a fixed platform and
        /// edition; the Server properties use WithInstallation and the Standalone ones use
        /// StandAlone.
        /// </summary>
        public static ServerType ServerX64Lite
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.WithInstallation,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x64,
                    ServerEdition = ServerEditions.Lite
                };
            }
        }

        public static ServerType ServerX86Lite
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.WithInstallation,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x86,
                    ServerEdition = ServerEditions.Lite
                };
            }
        }

        public static ServerType StandaloneX64Lite
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.StandAlone,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x64,
                    ServerEdition = ServerEditions.Lite
                };
            }
        }

        public static ServerType StandaloneX86Lite
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.StandAlone,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x86,
                    ServerEdition = ServerEditions.Lite
                };
            }
        }

        public static ServerType ServerX64Ultra
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.WithInstallation,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x64,
                    ServerEdition = ServerEditions.Ultra
                };
            }
        }

        public static ServerType ServerX86Ultra
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.WithInstallation,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x86,
                    ServerEdition = ServerEditions.Ultra
                };
            }
        }

        public static ServerType StandaloneX64Ultra
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.StandAlone,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x64,
                    ServerEdition = ServerEditions.Ultra
                };
            }
        }

        public static ServerType StandaloneX86Ultra
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.StandAlone,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x86,
                    ServerEdition = ServerEditions.Ultra
                };
            }
        }

        public static ServerType ServerX64Universal
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.WithInstallation,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x64,
                    ServerEdition = ServerEditions.Universal
                };
            }
        }

        public static ServerType ServerX86Universal
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.WithInstallation,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x86,
                    ServerEdition = ServerEditions.Universal
                };
            }
        }

        public static ServerType StandaloneX64Universal
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.StandAlone,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x64,
                    ServerEdition = ServerEditions.Universal
                };
            }
        }

        public static ServerType StandaloneX86Universal
        {
            get
            {
                return new ServerType
                {
                    InstallationType = InstallationTypes.StandAlone,
                    IsNvrMode = false,
                    OsType = OSType.Windows,
                    Platform = Platforms.x86,
                    ServerEdition = ServerEditions.Universal
                };
            }
        }

        /// <summary>
        /// Returns the current edition's types followed by the target edition's types, with
        /// duplicates dropped by ServerType equality. For example, current Lite with update
        /// Universal gives the four Lite types and then the four Universal types, eight in all.
        /// </summary>
        public static IList<ServerType> GetServerTypesByServerEdition(
            ServerEditions updateServerEdition,
            ServerEditions currentServerEdition)
        {
            // The current edition is checked first, so when both editions are unknown the
            // exception names currentServerEdition.
            if (!ServerEditionToServerTypes.ContainsKey(currentServerEdition))
            {
                throw new System.ArgumentOutOfRangeException(nameof(currentServerEdition));
            }

            if (!ServerEditionToServerTypes.ContainsKey(updateServerEdition))
            {
                throw new System.ArgumentOutOfRangeException(nameof(updateServerEdition));
            }

            var items = new List<ServerType>();
            // An update to Universal_net6 leaves out the current edition's types, so current Lite
            // with update Universal_net6 gives only the two x64 Universal types. The reverse,
            // current Universal_net6 with update Lite, still merges and gives two plus four items.
            if (updateServerEdition != ServerEditions.Universal_net6)
            {
                items.AddRange(ServerEditionToServerTypes[currentServerEdition]);
            }
            items.AddRange(ServerEditionToServerTypes[updateServerEdition]);
            // When both editions are equal, the same list is added twice with the same instances,
            // so Distinct cuts eight items to four. Separate objects, such as the x64 Universal
            // entries in the Universal and Universal_net6 lists, merge only if ServerType equality
            // treats them as equal.
            items = items.Distinct().ToList();
            return items;
        }
    }
}
