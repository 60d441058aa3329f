// ReSharper disable StringLiteralTypo

internal static class ModbusWriterFactory
{
    /// <summary>
    /// Appended to the prefix, this gives the port name "COM3".
    /// </summary>
    private const int ComPortNumber = 3;

    private static readonly object _syncRoot = new();

    /// <summary>
    /// Each call returns a new instance with its own lock.
    /// </summary>
    public static IModbusWriter CreateWriter()
    {
        lock (_syncRoot)
            return new ModbusWriter(SerialSettings.PortPrefix + ComPortNumber);
    }

    /// <summary>
    /// The reader shares no lock with any writer.
    /// </summary>
    public static IModbusReader CreateReader()
    {
        lock (_syncRoot)
            return new ModbusReader(SerialSettings.PortPrefix + ComPortNumber);
    }
}
