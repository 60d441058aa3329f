namespace ConfigStorage.Rest.Configure.Objects.Channels.PeopleCounting
{
    /// <summary>A channel's people counter as /configure/channels/{id}/peoplecounter gives and takes it.</summary>
    internal class RestPeopleCounterSettings
    {
        public bool? Enabled { get; set; }

        public RestPeopleCounterCountingMethod? CountingMethod { get; set; }
    }
}
