/// <summary>
/// Writes one 16-bit register, or a run starting at one address.
/// </summary>
internal interface IModbusWriter
{
    void WriteRegister(ushort register, ushort value);

    void WriteRegisters(ushort register, ushort[] data);
}
