namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>One face module of the server: its name ("basic", "light", "complete") and whether it runs.</summary>
    public class FacesModuleConfiguration
    {
        public string Name { get; set; }

        public bool Enabled { get; set; }
    }
}
