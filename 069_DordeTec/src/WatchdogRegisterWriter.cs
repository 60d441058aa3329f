/*
 * Sends commands, status and readings to the watchdog device through a Modbus writer on COM3.
 * Register 0 carries command codes, register 2 a status code, registers 11 to 14 usage,
 * temperature and a fixed value, and registers from 17 onward the current UTC time. Values are
 * written unchecked, and most writes are followed by an info log line.
 */
using System;

internal class WatchdogRegisterWriter : IStartupListener
{
    private readonly IModbusWriter _writer;

    public WatchdogRegisterWriter()
    {
        try
        {
            _writer = ModbusWriterFactory.CreateWriter();
        }
        catch (Exception e)
        {
            // A creation failure is only logged here, so _writer stays null.
            WatchdogLog.Logger.LogInfoException(e, "Cant create IModbusWriter");
        }
    }

    public void WriteStatusCode(int code)
    {
        // The int is cast unchecked, so -1 is written as 65535 and 70000 as 4464.
        _writer.WriteRegister(2, (ushort)code);
    }

    public void WriteShutdown()
    {
        _writer.WriteRegister(0, 2);
        // This line is logged even if the write failed, because ModbusWriter logs and swallows its
        // own errors.
        WatchdogLog.Logger.LogInfo("Wrote about shutdown");
    }

    public void WriteReboot()
    {
        _writer.WriteRegister(0, 3);
        WatchdogLog.Logger.LogInfo("Wrote about reboot");
    }

    public void WriteCommandFive()
    {
        _writer.WriteRegister(0, 5);
    }

    public void WriteArchiveError()
    {
        _writer.WriteRegister(0, 6);
        WatchdogLog.Logger.LogInfo("Wrote about archive error");
    }

    public void WriteProcessorUsage(int usage)
    {
        // Values such as percentages fit, but a negative value wraps around.
        _writer.WriteRegister(11, (ushort)usage);
        WatchdogLog.Logger.LogInfo($"Wrote processor usage {usage}");
    }

    public void WriteMemoryUsage(int usage)
    {
        _writer.WriteRegister(12, (ushort)usage);
        WatchdogLog.Logger.LogInfo($"Wrote memory usage {usage}");
    }

    public void WriteTemperature(int temperature)
    {
        _writer.WriteRegister(13, (ushort)temperature);
        // A temperature of -5 is written as 65531.
        WatchdogLog.Logger.LogInfo($"Wrote temperature {temperature}");
    }

    public void WriteCurrentTimeUtc(DateTime time)
    {
        // DateTimeConverter turns the time into the words that are written as a block starting at
        // register 17.
        ushort[] data = DateTimeConverter.ToRegisters(time);
        _writer.WriteRegisters(17, data);
        WatchdogLog.Logger.LogInfo($"Wrote current time utc {time}");
    }

    public void WriteRegisterFourteen()
    {
        // ushort.MaxValue is 65535, the value the log line names.
        _writer.WriteRegister(14, ushort.MaxValue);
        WatchdogLog.Logger.LogInfo("wrote to register 14 value=65535");
    }
}
