using System;

namespace Gardalor.Rest.User
{
    /// <summary>The user of a REST request, as the REST API tells it: name and rights.</summary>
    [Serializable, GardalorSerializable]
    public class UserInfo
    {
        public string Name { get; set; }

        public UserRights Rights { get; set; }
    }
}
