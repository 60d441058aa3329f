using System;
using Microsoft.Win32;

namespace Common.Windows.Util
{
    /// <summary>
    /// The Winlogon shell of the machine (Windows only: the registry), the policies and the firewall
    /// an NVR sets for its own shell, and the shell's start with Windows.
    /// </summary>
    public static class WindowsShellHelper
    {
        private const string WinlogonKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon";
        private const string SystemPoliciesKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System";
        private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        public static string GetWinlogonShell()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(WinlogonKey))
                return key?.GetValue("Shell") as string ?? string.Empty;
        }

        public static bool TrySetWinlogonShell(string shell)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(WinlogonKey, true))
            {
                if (key == null)
                    return false;
                key.SetValue("Shell", shell);
                return true;
            }
        }

        public static string GetBrirarelShellValue()
        {
            return AppEnvironment.GetExecutablePath() + " -nvr";
        }

        public static string GetExplorerShellValue()
        {
            return "explorer.exe";
        }

        /// <summary>On: the task manager and the lock of the workstation are off for the users.</summary>
        public static void SetSecurityPolicies(bool enabled)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SystemPoliciesKey))
            {
                key.SetValue("DisableTaskMgr", enabled ? 1 : 0, RegistryValueKind.DWord);
                key.SetValue("DisableLockWorkstation", enabled ? 1 : 0, RegistryValueKind.DWord);
            }
        }

        public static void SetFirewallDisabled(bool disabled)
        {
            Gardalor.Util.ProcessHelper.LaunchProgrammSilently("netsh", "advfirewall set allprofiles state " + (disabled ? "off" : "on"), false, 60000);
        }

        public static void AddToAutoRun()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RunKey))
                key.SetValue(ProcessNames.NvrShellProcess, "\"" + AppEnvironment.GetExecutablePath() + "\"");
        }
    }
}
