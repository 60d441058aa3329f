using System.Collections.Generic;

namespace ExternalSystemDataSync.Rest.JsonObjects
{
    /// <summary>The server's answer to GET /api/faceconfig: its face modules.</summary>
    public class FacesModulesConfigurations
    {
        public List<FacesModuleConfiguration> FacesModuleConfigurationsCollection { get; set; } = new List<FacesModuleConfiguration>();
    }
}
