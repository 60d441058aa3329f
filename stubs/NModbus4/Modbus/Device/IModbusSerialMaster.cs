// Stands in for NModbus4's IModbusSerialMaster (the library isn't served here): the calls the watchdog makes.
using System;

namespace Modbus.Device
{
    public interface IModbusSerialMaster : IDisposable
    {
        ushort[] ReadHoldingRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);

        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);

        void WriteMultipleRegisters(byte slaveAddress, ushort startAddress, ushort[] data);
    }
}
