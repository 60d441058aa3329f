/*
 * Holds process-wide static references (two config readers and a tray NotifyIcon) and shows a
 * "configuration changed" balloon tip on that icon. The work is queued on the WPF application
 * dispatcher, so a caller on any thread can request it.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Gardalor.Config;
using Gardalor;
using Localization.Strings.Plugins.Integration.Gate;
using Strings = Localization.Strings;

using WForm = System.Windows.Forms;

namespace Gate.VideoBridge.Gui
{
    internal class Kostyl
    {
        public static IChannelsConfigReader ChannelsConfigReader;

        public static IMultiServerConfigReader MultiServerConfigReader;

        public static NotifyIcon TrayIcon;

        /// <summary>
        /// BeginInvoke returns without waiting, so the balloon appears later. Any failure,
        /// including a TrayIcon that was never assigned, is caught and logged inside the action
        /// rather than reaching the caller.
        /// </summary>
        public static void ShowConfigurationChangedBalloonTip()
        {
            Action action = () =>
            {
                try
                {
                    TrayIcon.BalloonTipText = Strings.Plugins.Integration.Gate.GateVideoBridge.TrayContextMenu.ConfigurationChangedBalloonTip;
                    TrayIcon.ShowBalloonTip(1000);
                }
                catch (Exception exception)
                {
                    Logger.Error(exception, string.Empty);
                }
            };

            System.Windows.Application.Current.Dispatcher.BeginInvoke(action, SDKCommon.DefaultPluginDispatcherPriority);
        }
    }
}
