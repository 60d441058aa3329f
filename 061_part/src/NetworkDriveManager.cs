/*
 * Handles drive lookups and maps network shares to drive letters by running the Windows net.exe
 * command. Sharing a folder first removes any mapping on the letter, waits briefly, then runs "net
 * use" up to five times with two-second pauses until one attempt exits cleanly. Each command runs
 * hidden with redirected streams and a 60-second limit, and failures are logged and returned as
 * false rather than thrown. The system drive lookup prefers the drive holding the system directory
 * and otherwise takes the first usable drive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

using Gardalor.Config;
using CommonTools;

class NetworkDriveManager : INetworkDriveManager {

    /// <summary>
    /// With a 2-second pause after every failed attempt, five failures add at least 10 seconds of
    /// sleeping on top of the command time.
    /// </summary>
    private const Int32 MaxAttachAttempts = 5;
    /// <summary>
    /// Milliseconds each net.exe call may run before it is killed.
    /// </summary>
    private const Int32 CommandTimeout = 60000;

    public DriveInfo CreateDriveInfo (String driveName) {
        return new DriveInfo(driveName);
    }

    public DriveInfo FindSystemDrive () {
        // For a system directory such as C:\Windows\system32 this gives C:\, the form DriveInfo
        // accepts.
        String systemRoot = Path.GetPathRoot(Environment.SystemDirectory);

        try {
            DriveInfo systemDrive = this.CreateDriveInfo(systemRoot);

            if ( DriveReadinessChecker.IsReady(systemDrive, 60000) ) {
                return systemDrive;
            }
        }
        catch ( Exception ex ) {
            // Only these two exception types are logged; in every failure case the method falls
            // through to scanning all drives.
            if ( ex is DriveNotFoundException || ex is ArgumentException ) {
                LogManager.Error(ex, "Failed to find a disc: " + systemRoot);
            }
        }

        // Returns null when no drive passes the usability check.
        return DriveInfo.GetDrives().FirstOrDefault(drive => DriveReadinessChecker.IsUsable(drive, 60000));
    }

    public IEnumerable<DriveInfo> GetAllDrives () {
        return DriveInfo.GetDrives();
    }

    public void RefreshDrives () {
        FirebirdConfigUpdater.ApplyRemoteFileOpenSetting();
    }

    public String ResolvePath (String path) {
        return NBackupLocator.FindNBackupPath(path);
    }

    public Boolean ShareOneNetworkFolder(NetworkDriveSettings ds, Boolean isServerRunNotAsSystem) {

        Boolean result = true;

        // Its result is ignored, so a letter that was never mapped does not stop the attach.
        DetachNetworkDrive(ds);

        try {
            Thread.Sleep(200);

            // When the server runs under an account other than system, both credentials are
            // required, and without them no attach is tried.
            if (isServerRunNotAsSystem && (String.IsNullOrEmpty(ds.Password) || String.IsNullOrEmpty(ds.Username))) {
                result = false;
            }
            else {
                bool attached = false;
                for (int i = 0; i < MaxAttachAttempts; i++) {
                    if (AttachNetworkDrive(ds)) {
                        attached = true;
                        break;
                    }
                    Thread.Sleep(2000);
                }
                if (!attached) {
                    result = false;
                }
            }
        }
        catch (Exception e) {
            LogManager.Error(e, "");
            result = false;
        }
        return result;

    }

    public void CreateDirectory(String path) {
        Directory.CreateDirectory(path);
    }

    private static String QuoteArgument(String value) {
        // A run of backslashes before a quote is doubled and the quote itself is escaped, per
        // Windows command-line parsing: a\"b becomes a\\\"b.
        String escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
        // Trailing backslashes are doubled so they do not escape the closing quote: \\srv\share\
        // becomes "\\srv\share\\".
        return "\"" + Regex.Replace(escaped, @"(\\+)$", @"$1$1") + "\"";
    }

    /// <summary>
    /// Returns true only when net.exe finishes within the timeout and exits with code zero; any
    /// exception is logged and yields false.
    /// </summary>
    private static bool AttachNetworkDrive(NetworkDriveSettings ds) {
        bool result = true;
        try {

            using (Process process = new Process()) {

                // redirect the output stream of the child process (allowing to read it)
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardError = true;

                process.EnableRaisingEvents = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.FileName = "net.exe";

                // The order of the arguments matters: drive letter, shared path, password, user name
                var cmd = new StringBuilder();
                cmd.Append(" use");
                // Only the first two characters are passed, so "Z:\" is sent as Z:, and values
                // shorter than two characters are left out.
                if (!String.IsNullOrEmpty(ds.DriveLetter) && ds.DriveLetter.Length >= 2) {
                    cmd.Append(String.Format(" {0}", QuoteArgument(ds.DriveLetter.Substring(0, 2))));
                }
                if (!String.IsNullOrEmpty(ds.SharedPath)) {
                    cmd.Append(String.Format(" {0}", QuoteArgument(ds.SharedPath)));
                }
                if (!String.IsNullOrEmpty(ds.Password)) {
                    cmd.Append(String.Format(" {0}", QuoteArgument(ds.Password)));
                }
                if (!String.IsNullOrEmpty(ds.Username)) {
                    // The /USER: prefix is quoted together with the name as one argument.
                    cmd.Append(String.Format(" {0}", QuoteArgument("/USER:" + ds.Username)));
                }
                // /y answers any confirmation prompt so the hidden process does not wait for
                // input.
                cmd.Append(" /y");

                // With letter Z:, path \\srv\data, user U and no password, this gives: use "Z:"
                // "\\srv\data" "/USER:U" /y.
                process.StartInfo.Arguments = cmd.ToString();
                process.Start();
                if (!process.WaitForExit(NetworkDriveManager.CommandTimeout)) {
                    process.Kill();
                    LogManager.Warning("Failed to wait for an answer from the joint disk sharing command. (" + ds.SharedPath + ")");
                    result = false;
                }

                if (process.ExitCode != 0) {
                    LogManager.Warning("The allocation command of the network drive returned the error (" + ds.DriveLetter + ", " + ds.SharedPath + "): "
                        + String.Format("exit code = {0}, error message = {1}", process.ExitCode, process.StandardError.ReadToEnd())
                    );
                    result = false;
                }
            }
        }
        catch (Exception ex) {
            result = false;
            LogManager.Error(ex, "eiwrumgnvxcmfyh");
        }
        return result;
    }

    public Boolean DetachNetworkDrive(NetworkDriveSettings networkDriveSettings) {
        // At least two characters are needed to form a letter such as Z:.
        if (String.IsNullOrEmpty(networkDriveSettings.DriveLetter) || networkDriveSettings.DriveLetter.Length < 2) {
            LogManager.Warning("Unable to remove a network drive: the letter of the network disk is not specified.");
            return false;
        }

        // Only an exception makes this false; a timeout or a nonzero exit code is logged but still
        // returns true.
        Boolean result = true;

        try {

            using (Process process = new Process()) {

                // redirect the output stream of the child process (allowing to read it)
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardError = true;

                process.EnableRaisingEvents = false;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.FileName = "net.exe";

                String driveLetter = networkDriveSettings.DriveLetter.Substring(0, 2); // takes only the first two characters, like C:
                // For Z: the arguments are: use "Z:" /delete /y.
                process.StartInfo.Arguments = " use " + QuoteArgument(driveLetter) + " /delete /y";
                process.Start();

                if (!process.WaitForExit(NetworkDriveManager.CommandTimeout)) {
                    process.Kill();
                    LogManager.Warning("Could not wait for an answer from the network disk deletion command (" + driveLetter + ")");

                }
                if (process.ExitCode != 0) {
                    LogManager.Info("The network disk deletion command returned s error (" + driveLetter + ": "
                        + String.Format("exit code = {0}, error = ({1})", process.ExitCode, process.StandardError.ReadToEnd())
                    );

                }
            }
        }
        catch (Exception ex) {
            LogManager.Info("Error deleting a network disk (" + networkDriveSettings.DriveLetter + "): " + ex.Message);
            result = false;
        }
        return result;
    }

}
