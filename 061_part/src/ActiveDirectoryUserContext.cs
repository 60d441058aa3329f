/*
 * Wraps a PrincipalContext and the UserPrincipal found in it for one Active Directory user, and
 * answers group and membership queries from them. Create builds the context first, falling back to
 * the current process user's domain context when the credentialed one cannot be created. It then
 * finds the user by userPrincipalName and, failing that, by SID, throwing if neither finds one.
 * The Try methods report failure through their return value, with the out list left null.
 * Disposing the wrapper disposes the context.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using Gardalor.ActiveDirectory;
using Gardalor.ActiveDirectory.Exceptions;

internal class ActiveDirectoryUserContext : IDisposable
{
    private readonly PrincipalContext _pc;
    private readonly UserPrincipal _u;

    private ActiveDirectoryUserContext(PrincipalContext pc, UserPrincipal u)
    {
        _pc = pc;
        _u = u;
    }

    public static ActiveDirectoryUserContext Create(
        ActiveDirectoryUser user, DirectoryEntry domain)
    {
        var context = CreatePrincipalContext(user, domain);
        var u = CreateUserPrincipal(user, context);
        return new ActiveDirectoryUserContext(context, u);
    }

    /// <summary>
    /// Any exception while reading the direct groups is logged as a warning and turned into a false
    /// result.
    /// </summary>
    public bool TryGetDirectGroups(
        out List<GroupPrincipal> userDirectGroup)
    {
        userDirectGroup = null;
        try
        {
            var groups = _u.GetGroups();

            userDirectGroup = ToGroupsList(groups);

            return true;
        }
        catch (Exception e)
        {
            ErrorLogger.LogWarning("GetUsersDirectMembershipGroups",
                $"Could not get direct groups for user" +
                $" {_u.UserPrincipalName} {e}");
        }

        return false;
    }

    /// <summary>
    /// Only PrincipalException is caught here; any other exception from resolving authorization
    /// groups reaches the caller.
    /// </summary>
    public bool TryGetAuthorizationGroups(
        out List<GroupPrincipal> authGroup)
    {
        authGroup = null;
        try
        {
            var groups = _u.GetAuthorizationGroups();

            authGroup = ToGroupsList(groups);

            return true;
        }
        catch (PrincipalException e)
        {
            ErrorLogger.Log(e, "Error in getting user authorization groups," +
                  " see kb331951, kb2830145");
        }
        return false;
    }

    /// <summary>
    /// Returns false when the group has no SID or no group with that SID exists in the context;
    /// otherwise true, even with an empty list. recursive is passed to GetMembers, and members that
    /// are not users, such as nested groups or computers, are dropped.
    /// </summary>
    public bool TryGetDefaultUsersFromAdGroups(
        ActiveDirectoryGroup group,
        bool recursive,
        out List<UserPrincipal> users)
    {
        users = null;

        if (string.IsNullOrEmpty(group.ObjectSid))
            return false;

        var groupPrincipal = GroupPrincipal.FindByIdentity(
            _pc, IdentityType.Sid, group.ObjectSid);
        if (groupPrincipal == null)
            return false;

        users = groupPrincipal
            .GetMembers(recursive)
            .OfType<UserPrincipal>()
            .ToList();

        return true;
    }

    private static UserPrincipal CreateUserPrincipal(
        ActiveDirectoryUser adUser,
        PrincipalContext pc)
    {
        UserPrincipal u;
        try
        {
            // The userPrincipalName lookup is tried first; the SID lookup only runs when it found
            // nothing and the user carries a SID.
            u = UserPrincipal.FindByIdentity(
                pc,
                IdentityType.UserPrincipalName,
                adUser.FullUserName);
            if (u == null && !string.IsNullOrEmpty(adUser.ObjectSid))
                u = UserPrincipal.FindByIdentity(
                    pc,
                    IdentityType.Sid,
                    adUser.ObjectSid);
        }
        catch (Exception e)
        {
            // A lookup that throws and a user that was not found both end as
            // ActiveDirectoryLookupException, the first with the original exception inside.
            throw new
                ActiveDirectoryLookupException(
                "Could not find user " + adUser.FullUserName +
                " in context " + pc.Name, e);
        }

        if (u == null)
        {
            throw new
                ActiveDirectoryLookupException(
                "Could not find user " + adUser.FullUserName +
                " in context " + pc.Name);
        }
        return u;
    }

    private static PrincipalContext CreatePrincipalContext(
        ActiveDirectoryUser user,
        DirectoryEntry domain)
    {
        PrincipalContext pc;
        try
        {
            // The context is named by domain.Name of the bound entry and opened with the user's
            // own credentials.
            pc = new PrincipalContext(ContextType.Domain,
                domain.Name,
                user.FullUserName,
                user.DomainPassword);
        }
        catch (Exception ex)
        {
            // The fallback context belongs to the process's current user and does not use the
            // supplied credentials; it is only accepted when it is a domain context.
            pc = UserPrincipal.Current.Context;
            if (pc.ContextType == ContextType.Domain)
                return pc;

            throw new
                DomainUnavailableActiveDirectoryException(
                "Error active directory getting principal context",
                ex);
        }
        return pc;
    }

    private List<GroupPrincipal> ToGroupsList(
        IEnumerable<Principal> pr)
    {
        var aug = new List<GroupPrincipal>();
        // Enumeration is done by hand so that an exception raised while reading one entry skips
        // that entry instead of ending the whole list; an exception from MoveNext is not caught
        // here. Principals that are not groups are skipped.
        using (var enumerator = pr.GetEnumerator())
        {
            while (enumerator.MoveNext())
                try
                {
                    if (enumerator.Current is GroupPrincipal gp)
                        aug.Add(gp);
                }
                catch (NoMatchingPrincipalException)
                {
                    ErrorLogger.LogWarning("NoMatchingPrincipalException",
                        "Error in enumerating" +
                        " groups for user " +
                        _u.UserPrincipalName + " ");
                }
        }
        return aug;
    }

    #region Implementation of IDisposable
    public void Dispose()
    {
        _pc?.Dispose();
    }
    #endregion
}
