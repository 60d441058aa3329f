using System.Collections.Generic;

namespace PaxtonPlugin.Client
{
    /// <summary>The server's doors: those in no group, and the door groups.</summary>
    internal class Doors
    {
        public List<DoorSdk> Items { get; set; } = new List<DoorSdk>();

        public List<DoorGroupSdk> Groups { get; set; } = new List<DoorGroupSdk>();
    }

    /// <summary>A door.</summary>
    internal class DoorSdk : PaxtonObject
    {
    }

    /// <summary>A group of doors.</summary>
    internal class DoorGroupSdk : PaxtonObject
    {
        public List<DoorSdk> Items { get; set; } = new List<DoorSdk>();
    }
}
