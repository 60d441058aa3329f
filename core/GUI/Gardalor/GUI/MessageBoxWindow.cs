using System;
using System.Windows;

namespace Gardalor.GUI
{
    /// <summary>Reports an error: to the log and, unless told otherwise, to the user in a message box.</summary>
    public static class MessageBoxWindow
    {
        public static void Error(string message)
        {
            Error(message, null, true);
        }

        public static void Error(string message, Exception exception, bool showToUser)
        {
            if (exception == null)
            {
                LoggerFactory.LogError(message);
            }
            else
            {
                LoggerFactory.LogException(exception, message);
            }

            if (showToUser)
            {
                MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
