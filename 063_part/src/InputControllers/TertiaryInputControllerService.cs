using System;
using System.Collections.Generic;
using System.IO.Ports;
using InputControllers.Dahua;

/// <summary>The PTZ keyboards on the serial ports named in PortNames (each at 9600 baud, 8N1).</summary>
public class TertiaryInputControllerService : InputControllerServiceBase
{
    public List<string> PortNames { get; } = new List<string>();

    public override List<InputControllerBase> FindControllers()
    {
        var controllers = new List<InputControllerBase>();
        foreach (string portName in PortNames)
        {
            try
            {
                var port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One);
                port.Open();
                controllers.Add(new PtzKeyboardController(portName, port.BaseStream));
            }
            catch (Exception ex)
            {
                PluginLog.Logger?.LogException(ex, "The PTZ keyboard port " + portName + " can't be opened");
            }
        }
        return controllers;
    }
}
