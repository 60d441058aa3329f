/*
 * Holds the watchdog device's Modbus slave address and the logger used by its serial code.
 */
using Gardalor;

internal static class WatchdogLog
{
    public const byte SlaveAddress = 10;

    private const string LoggerName = "Watchdog";

    public static IMcLogger Logger = ErrorReporter.GetLogger(LoggerName);
}
