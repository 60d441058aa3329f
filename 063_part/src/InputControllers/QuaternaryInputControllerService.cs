using System;
using System.Collections.Generic;
using System.Net.Sockets;
using InputControllers.Dahua;

/// <summary>The PTZ keyboards reached over the network (a serial-to-network converter), at Addresses ("host:port").</summary>
public class QuaternaryInputControllerService : InputControllerServiceBase
{
    public List<string> Addresses { get; } = new List<string>();

    public override List<InputControllerBase> FindControllers()
    {
        var controllers = new List<InputControllerBase>();
        foreach (string address in Addresses)
        {
            try
            {
                int colon = address.LastIndexOf(':');
                var client = new TcpClient(address.Substring(0, colon), int.Parse(address.Substring(colon + 1)));
                controllers.Add(new PtzKeyboardController(address, client.GetStream()));
            }
            catch (Exception ex) when (ex is SocketException || ex is FormatException || ex is ArgumentException)
            {
                PluginLog.Logger?.LogException(ex, "The PTZ keyboard at " + address + " can't be reached");
            }
        }
        return controllers;
    }
}
