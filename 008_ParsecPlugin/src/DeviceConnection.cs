using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

/// <summary>
/// A Parsec server's ONVIF side for one login: the device service's address and the credentials its
/// event and access-control services take (HTTP Basic), with the SOAP 1.2 binding ONVIF speaks.
/// </summary>
internal class DeviceConnection
{
    private readonly Uri _deviceServiceUri;

    public DeviceConnection(Uri deviceServiceUri, string userName, string userPassword)
    {
        _deviceServiceUri = deviceServiceUri;
        UserName = userName;
        UserPassword = userPassword;
    }

    public string UserName { get; }

    public string UserPassword { get; }

    public Uri GetDeviceServiceUri()
    {
        return _deviceServiceUri;
    }

    /// <summary>
    /// SOAP 1.2 with WS-Addressing over HTTP; with credentials, HTTP Basic.
    /// </summary>
    public static Binding CreateBinding(bool withCredentials)
    {
        return new CustomBinding(
            new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, Encoding.UTF8),
            new HttpTransportBindingElement
            {
                AuthenticationScheme = withCredentials ? AuthenticationSchemes.Basic : AuthenticationSchemes.Anonymous,
                MaxReceivedMessageSize = 16777216L
            });
    }

    /// <summary>
    /// A client of one of the services with this connection's credentials.
    /// </summary>
    public TChannel CreateChannel<TChannel>(string serviceUrl)
    {
        var factory = new ChannelFactory<TChannel>(CreateBinding(true), new EndpointAddress(serviceUrl));
        factory.Credentials.UserName.UserName = UserName;
        factory.Credentials.UserName.Password = UserPassword;
        return factory.CreateChannel();
    }
}
