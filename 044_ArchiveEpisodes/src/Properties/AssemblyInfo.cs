using System.Runtime.CompilerServices;

// The client's start registers this part's internal services in its modules.
[assembly: InternalsVisibleTo("Client")]
[assembly: InternalsVisibleTo("044_ArchiveEpisodes.Tests")]
