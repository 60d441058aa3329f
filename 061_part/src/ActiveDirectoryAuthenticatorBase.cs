/*
 * Authenticates a user against Active Directory by binding a directory entry with the user's
 * domain credentials and then looking up that user's objectSid. The constructor builds a user from
 * the supplied AuthInfo and lets a subclass supply the directory entry, or binds to the global
 * catalog itself. It then rebuilds the user with the SID found by a userPrincipalName search. Bind
 * failures surface as typed exceptions, so callers can tell bad credentials from an unreachable
 * domain.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using Gardalor;
using Gardalor.ActiveDirectory;
using Gardalor.ActiveDirectory.Exceptions;
using Gardalor.Config;

internal abstract class ActiveDirectoryAuthenticatorBase : IActiveDirectoryAuthenticator
{
    /// <summary>
    /// Compared against COMException.ErrorCode in CreateDomain to choose which typed exception to
    /// throw.
    /// </summary>
    private const int ERROR_LOGON_FAILURE = -2147023570;
    private const int ERROR_DS_SERVER_DOWN = -2147016646;

    private readonly DirectoryEntry _domain;
    private readonly ActiveDirectoryUser _user;

    public abstract User AuthWithActiveDirectoryGroup
    (IList<User> configUsersList);

    protected abstract bool TryGetDirectoryEntry(
        out DirectoryEntry domainEntry);

    protected ActiveDirectoryAuthenticatorBase(
        AuthInfo authInfo)
    {
        var password = AuthInfoConverter.GetDomainPassword(authInfo);
        _user = new ActiveDirectoryUser(authInfo.UserName, password);

        // _user must already hold the name and password here, because CreateDomain reads them
        // through GetActiveDirectoryUser to build the bind path and credentials.
        _domain = CreateDomain();

        // The SID search runs against the freshly bound entry; if no user matches, objSid is null
        // and the rebuilt user carries no SID.
        var objSid = GetActiveDirectoryUserObjectSid(
            GetDirectoryEntry(), GetActiveDirectoryUser());
        _user = new ActiveDirectoryUser(
            GetActiveDirectoryUser().FullUserName,
            password,
            objSid);
    }

    public DirectoryEntry GetDirectoryEntry() => _domain;

    public ActiveDirectoryUser GetActiveDirectoryUser() => _user;

    private DirectoryEntry CreateDomain()
    {
        try
        {
            // A subclass that returns true supplies its own entry and skips the global catalog
            // bind and the NativeObject check below.
            if (TryGetDirectoryEntry(out var tmpDomain))
                return tmpDomain;

            tmpDomain = new DirectoryEntry(
                "GC://" + GetActiveDirectoryUser().Domain.ToLowerInvariant(),
                GetActiveDirectoryUser().FullUserName,
                GetActiveDirectoryUser().DomainPassword);

            // Reading NativeObject forces the actual bind, so wrong credentials or an unreachable
            // server throw here rather than on first use.
            var n = tmpDomain.NativeObject;
            return tmpDomain;
        }
        catch (System.Runtime.InteropServices.COMException ex)
        {
            var errorCode = ex.ErrorCode;
            if (errorCode == ERROR_LOGON_FAILURE)
                throw new
                    WrongCredentialsActiveDirectoryException(
                    "See the inner exception for details.",
                    ex);
            if (errorCode == ERROR_DS_SERVER_DOWN)
                throw new
                    DomainUnavailableActiveDirectoryException(
                    "See the inner exception for details.",
                    ex);
            // Exceptions thrown inside this catch block are not caught by the general catch below,
            // so the typed exceptions reach the caller as they are.
            throw new
                UnknownErrorActiveDirectoryException(
                "See the inner exception for details.",
                ex);
        }
        catch (Exception e)
        {
            // Any other failure, including one thrown by a subclass's TryGetDirectoryEntry, is
            // wrapped as an unknown error.
            throw new
                UnknownErrorActiveDirectoryException(
                "See the inner exception for details.",
                e);
        }
    }

    private static string GetActiveDirectoryUserObjectSid(
        DirectoryEntry domain,
        ActiveDirectoryUser user)
    {
        // Subtree scope searches everything below the bound entry, and only objectSid is loaded
        // for the single result FindOne returns.
        using (
            var adUsersSearcher =
                new DirectorySearcher(domain)
                {
                    SearchScope = SearchScope.Subtree
                })
        {
            adUsersSearcher.PropertiesToLoad.Add("objectSid");
            var filter
                = "(&(objectClass=user)(objectCategory=person)" +
                  "(userPrincipalName=" + EscapeLdapFilterValue(user.FullUserName) + "))";

            adUsersSearcher.Filter = filter;
            var searchResult = adUsersSearcher.FindOne();
            return searchResult == null
                ? null
                : SearchResultHelper.GetObjectSid(searchResult);
        }
    }

    /// <summary>
    /// Replaces backslash, asterisk, parentheses and NUL with a backslash and two hex digits so
    /// they match literally in the filter; for example "a*(b)" becomes "a\2a\28b\29". Null or empty
    /// input is returned unchanged.
    /// </summary>
    private static string EscapeLdapFilterValue(string value)
    {
        if (string.IsNullOrEmpty(value))
            return value;

        var escaped = new StringBuilder();
        foreach (var c in value)
            switch (c)
            {
                case '\\': escaped.Append(@"\5c"); break;
                case '*': escaped.Append(@"\2a"); break;
                case '(': escaped.Append(@"\28"); break;
                case ')': escaped.Append(@"\29"); break;
                case '\0': escaped.Append(@"\00"); break;
                default: escaped.Append(c); break;
            }
        return escaped.ToString();
    }
}
