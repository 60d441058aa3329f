using System;
using System.Windows;

namespace Gardalor
{
    /// <summary>Errors the user must learn of: written to the log and shown in a message box.</summary>
    public static class ExceptionsLogger
    {
        public static void WriteAndShowException(Exception exception, string message)
        {
            AppLog.Manager.LogException(exception, message);
            MessageBox.Show(message + Environment.NewLine + exception.Message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
