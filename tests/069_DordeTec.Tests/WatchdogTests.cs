using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace DordeTec.Tests
{
    /// <summary>
    /// The hardware watchdog against the board's stand-in (WatchdogBoard.exe, a Modbus RTU slave at address
    /// 10) on a pseudo-terminal pair made with socat, the shell's end linked as COM3 in the working folder
    /// of the shell's watchdog (WatchdogProbe.exe). Mono's SerialPort sets the modem lines of the ports it
    /// opens, which pseudo-terminals lack: both processes run with ptymodem.c's library preloaded.
    /// </summary>
    public sealed class WatchdogTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "watchdog-" + Guid.NewGuid().ToString("N"));
        private readonly List<Process> _processes = new List<Process>();
        private readonly string _shim;

        public WatchdogTests()
        {
            Directory.CreateDirectory(_folder);
            _shim = Path.Combine(_folder, "ptymodem.so");
            Run(Start("gcc", "-shared -fPIC -o " + _shim + " " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ptymodem.c") + " -ldl", false));
            Start("socat", "pty,raw,echo=0,link=" + _folder + "/COM3 pty,raw,echo=0,link=" + _folder + "/board", false);
            var watch = Stopwatch.StartNew();
            while (!(File.Exists(Path.Combine(_folder, "COM3")) && File.Exists(Path.Combine(_folder, "board"))) && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
        }

        private Process Start(string program, string arguments, bool preload)
        {
            var info = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true, WorkingDirectory = _folder
            };
            if (preload)
                info.EnvironmentVariables["LD_PRELOAD"] = _shim;
            Process process = Process.Start(info);
            _processes.Add(process);
            return process;
        }

        private static void Run(Process process)
        {
            Assert.True(process.WaitForExit(60000));
            Assert.Equal(0, process.ExitCode);
        }

        private Process StartBoard()
        {
            Process board = Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WatchdogBoard.exe") + " " + _folder + "/board 10", true);
            Assert.Equal("ready", board.StandardOutput.ReadLine());
            return board;
        }

        private Process StartShell()
        {
            return Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WatchdogProbe.exe"), true);
        }

        private static string Ask(Process shell, string command)
        {
            shell.StandardInput.WriteLine(command);
            return shell.StandardOutput.ReadLine();
        }

        [Fact]
        public void TheProgramsStartWritesTheTimeAndStatusAndAShutdownIsWrittenToTheBoard()
        {
            Process board = StartBoard();
            Process shell = StartShell();
            DateTime now = DateTime.UtcNow;
            Assert.Equal("ok", Ask(shell, "start"));
            var written = new List<string>();
            for (int i = 0; i < 7; i++)
                written.Add(board.StandardOutput.ReadLine());
            Assert.Equal(new[] { "register 17 = " + now.Year, "register 18 = " + now.Month, "register 19 = " + now.Day }, written.GetRange(0, 3));
            Assert.Equal("register 2 = 0", written[6]);

            Assert.Equal("ok", Ask(shell, "problem"));
            Assert.Equal("register 2 = " + (int)Gardalor.ClientServer.ServerProblems.HasServerProblems, board.StandardOutput.ReadLine());
            Assert.Equal("ok", Ask(shell, "shutdown"));
            Assert.Equal("register 0 = 2", board.StandardOutput.ReadLine());
            Assert.Equal("2", Ask(shell, "read 0"));
        }

        [Fact]
        public void CommandsOfTheWriterAreReadBackFromTheBoard()
        {
            StartBoard();
            Process shell = StartShell();
            Assert.Equal("ok", Ask(shell, "reboot"));
            Assert.Equal("3", Ask(shell, "read 0"));
            Assert.Equal("ok", Ask(shell, "cpu 42"));
            Assert.Equal("42", Ask(shell, "read 11"));
        }

        [Fact]
        public void WithoutTheBoardWritesAreOnlyLoggedAndReadsGiveZero()
        {
            Process shell = StartShell();
            Assert.Equal("ok", Ask(shell, "shutdown"));
            Assert.Equal("ok", Ask(shell, "start"));
            Assert.Equal("0", Ask(shell, "read 0"));
        }

        public void Dispose()
        {
            foreach (Process process in _processes)
            {
                try
                {
                    if (!process.HasExited)
                        process.Kill();
                    process.WaitForExit(5000);
                }
                catch (InvalidOperationException)
                {
                }
                process.Dispose();
            }
            Directory.Delete(_folder, true);
        }
    }
}
