namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>Counts of a server's licence: the channels of each kind.</summary>
    internal class RestLicParams
    {
        public int Channels { get; set; }

        public int SoundChannels { get; set; }

        public int PtzChannels { get; set; }

        public int PlateRecognCompleteChannels { get; set; }

        public int PlateRecognLightChannels { get; set; }

        public int PeopleCounterChannels { get; set; }

        public int ReservedChannels { get; set; }
    }
}
