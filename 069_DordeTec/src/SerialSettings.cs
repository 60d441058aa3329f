/*
 * Serial line settings shared by the Modbus reader and writer: 19200 baud, 8 data bits, no parity,
 * one stop bit.
 */
using System.IO.Ports;

internal static class SerialSettings
{
    public const int BaudRate = 19200;

    public const int DataBits = 8;

    public const Parity Parity = System.IO.Ports.Parity.None;

    public const StopBits StopBits = System.IO.Ports.StopBits.One;

    /// <summary>
    /// Milliseconds for both reads and writes.
    /// </summary>
    public const int Timeout = 2000;

    public const int BufferSize = 256;

    public const string PortPrefix = "COM";
}
