/// <summary>
/// Reads a single 16-bit register by its address.
/// </summary>
internal interface IModbusReader
{
    ushort ReadRegister(ushort register);
}
