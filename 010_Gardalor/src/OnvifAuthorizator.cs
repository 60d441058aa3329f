using System;
using Gardalor;
using Gardalor.Config;

/// <summary>
/// The server's authorizator that also knows the ONVIF account: while the ONVIF server runs, the login "onvif" with the
/// password its stream URIs carry (the MD5 of OnvifServerSettings.PlainPassword) may watch the channels it offers live,
/// and nothing more. Everything else goes to the server's authorizator.
/// </summary>
internal sealed class OnvifAuthorizator : IAuthorizator
{
    private readonly IAuthorizator _authorizator;
    private readonly OnvifServerService _onvifServer;
    private readonly User _onvifUser = new User { Name = "onvif" };

    public OnvifAuthorizator(IAuthorizator authorizator, OnvifServerService onvifServer)
    {
        _authorizator = authorizator;
        _onvifServer = onvifServer;
    }

    public bool AuthenticateSuperUser(AuthInfo authInfo)
    {
        return _authorizator.AuthenticateSuperUser(authInfo);
    }

    public bool CanConfigure(AuthInfo authInfo)
    {
        return _authorizator.CanConfigure(authInfo);
    }

    public User TryGetAuthenticatedUser(AuthInfo authInfo)
    {
        if (_onvifServer.ChannelProvider != null && authInfo != null && authInfo.UserName == _onvifUser.Name
            && authInfo.Password == _onvifServer.PasswordHash)
        {
            return _onvifUser;
        }
        return _authorizator.TryGetAuthenticatedUser(authInfo);
    }

    public bool IsGrantedArchiveForUser(User user, Guid channelId)
    {
        return user != _onvifUser && _authorizator.IsGrantedArchiveForUser(user, channelId);
    }

    public bool IsGrantedRtForUser(User user, Guid channelId)
    {
        OnvifChannelProvider channels = _onvifServer.ChannelProvider;
        return user == _onvifUser ? channels != null && channels.IsChannelIdOnvifCompatible(channelId) : _authorizator.IsGrantedRtForUser(user, channelId);
    }
}
