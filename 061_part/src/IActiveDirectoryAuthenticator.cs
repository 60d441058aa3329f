using System.Collections.Generic;
using System.DirectoryServices;
using Gardalor.ActiveDirectory;
using Gardalor.Config;

/// <summary>Signs a user in through Active Directory (Windows only): the config's user whose group the domain user belongs to.</summary>
internal interface IActiveDirectoryAuthenticator
{
    User AuthWithActiveDirectoryGroup(IList<User> configUsersList);

    DirectoryEntry GetDirectoryEntry();

    ActiveDirectoryUser GetActiveDirectoryUser();
}
