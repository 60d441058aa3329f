using System;
using Gardalor.Config;

namespace Gardalor.ActiveDirectory
{
    /// <summary>An Active Directory group signed in as one user: its members sign in under its name (DisplayName).</summary>
    [Serializable, GardalorSerializable]
    public class ActiveDirectoryGroup : User
    {
    }
}
