/*
 * Writes Modbus RTU holding registers on the watchdog device over a serial port, either one value
 * or a block starting at a given register. Every call opens its own port and RTU master and closes
 * them before returning. Any exception is caught and logged at info level, so the caller never
 * learns whether a write failed. Calls on one instance are serialized by its lock.
 */
using System;
using System.IO.Ports;
using System.Linq;

using Modbus.Device;
// ReSharper disable StringLiteralTypo

internal class ModbusWriter : IModbusWriter
{
    private readonly string _portName;

    private readonly object _syncRoot = new();

    internal ModbusWriter(string portName)
    {
        _portName = portName;
    }

    public void WriteRegister(ushort register, ushort value)
    {
        // The lock covers only this instance; a separate writer or reader on the same port isn't
        // blocked by it.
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
                // A single-register write to the slave at WatchdogLog.SlaveAddress.
                master.WriteSingleRegister(WatchdogLog.SlaveAddress, register, value);
            }
            catch (Exception e)
            {
                WatchdogLog.Logger.LogInfoException(e, $"Error while write to register={register}, value={value}");
            }
        }
    }

    public void WriteRegisters(ushort register, ushort[] data)
    {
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
                // The block is written to consecutive registers from the given start, e.g. three
                // values at 17 fill 17, 18 and 19.
                master.WriteMultipleRegisters(WatchdogLog.SlaveAddress, register, data);
            }
            catch (Exception e)
            {
                // The logged values are joined with trailing spaces: {1, 2} gives "1 2 ".
                string values = data.Aggregate(string.Empty, (string current, ushort value) => current + value + " ");
                WatchdogLog.Logger.LogInfoException(e, $"Error while write to register={register}, value={values}");
            }
        }
    }
}
