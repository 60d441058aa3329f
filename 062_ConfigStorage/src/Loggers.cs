/*
 * Provides shared named loggers for the config storage component, each created once from
 * LoggerFactory when the class is first used. LogExceptionInfo sends a message with the exception
 * text to the error logger.
 */
using System;
using IMcLogger = Gardalor.IMcLogger;

internal static class Loggers
{
    private static readonly IMcLogger _configStorageLogger = LoggerFactory.GetLogger("ConfigStorage");

    private static readonly IMcLogger _configLogger = LoggerFactory.GetLogger("ConfigStorage_config");

    private static readonly IMcLogger _backupLogger = LoggerFactory.GetLogger("ConfigStorage_Backup");

    private static readonly IMcLogger _backupConfigLogger = LoggerFactory.GetLogger("ConfigStorage_Backup_config");

    private static readonly IMcLogger _serverLogger = LoggerFactory.GetLogger("ConfigStorage_Server");

    private static readonly IMcLogger _errorLogger = LoggerFactory.GetLogger("ConfigStorage_Error");

    public static IMcLogger ConfigStorageLogger => _configStorageLogger;

    public static IMcLogger ConfigLogger => _configLogger;

    public static IMcLogger BackupLogger => _backupLogger;

    public static IMcLogger BackupConfigLogger => _backupConfigLogger;

    public static IMcLogger ServerLogger => _serverLogger;

    public static IMcLogger ErrorLogger => _errorLogger;

    public static void LogExceptionInfo(Exception exception, string message)
    {
        // Written at info level on the error logger; CRLF separates the message from the
        // exception's ToString text.
        ErrorLogger.LogInfo($"{message}\r\n{exception}");
    }
}
