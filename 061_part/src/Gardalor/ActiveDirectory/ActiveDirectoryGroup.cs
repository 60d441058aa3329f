namespace Gardalor.ActiveDirectory
{
    /// <summary>A group of the domain a config's user group is bound to, by its SID.</summary>
    public class ActiveDirectoryGroup
    {
        public string Name { get; set; }

        public string ObjectSid { get; set; }
    }
}
