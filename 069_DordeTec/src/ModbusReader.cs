/*
 * Reads one Modbus RTU holding register from the watchdog device over a serial port. Each call
 * opens a fresh port and master, reads, then closes both. A failure is logged and turned into 0,
 * so callers can't tell it apart from a register that holds 0.
 */
using System;
using System.IO.Ports;

using Modbus.Device;
// ReSharper disable StringLiteralTypo

internal class ModbusReader : IModbusReader
{
    private readonly string _portName;

    private readonly object _syncRoot = new();

    internal ModbusReader(string portName)
    {
        _portName = portName;
    }

    public ushort ReadRegister(ushort register)
    {
        // The lock serializes reads on this instance only.
        lock (_syncRoot)
        {
            try
            {
                using var port = new SerialPort(_portName, SerialSettings.BaudRate, SerialSettings.Parity, SerialSettings.DataBits, SerialSettings.StopBits)
                {
                    ReadTimeout = SerialSettings.Timeout,
                    WriteTimeout = SerialSettings.Timeout
                };
                port.Open();
                using IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
                // Asks the device at WatchdogLog.SlaveAddress for one register and returns that
                // single value.
                return master.ReadHoldingRegisters(WatchdogLog.SlaveAddress, register, 1)[0];
            }
            catch (Exception e)
            {
                WatchdogLog.Logger.LogInfoException(e, $"Error while read register={register}");
            }
            return 0;
        }
    }
}
