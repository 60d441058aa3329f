using System;
using Gardalor.Config;

namespace Gardalor.ActiveDirectory
{
    /// <summary>
    /// A user signed in through Active Directory: known by the full name there (domain\name).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class ActiveDirectoryUser : User
    {
        public string FullUserName { get; set; }
    }
}
