using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Gardalor;
using Gardalor.GUI;
using Gardalor.GUI.SelfDiagnostics;
using Gardalor.SelfDiagnostics.Issues;
using Xunit;

namespace DordeTec.Tests
{
    /// <summary>The shell's NVR guardian, single instance, self-diagnostics list and first-start slides.</summary>
    public class ShellTests
    {
        private class NoTerminator : IAppTerminator
        {
            public void Terminate(string reason)
            {
            }

            public void TerminateApplication(int exitCode, string reason)
            {
            }
        }

        private class Finder : ProcessFinder
        {
            public Func<ProcessNameFilter, Process[]> Find = filter => new Process[0];

            public override Process[] FindProcesses(ProcessNameFilter filter)
            {
                return Find(filter);
            }
        }

        [Fact]
        public void InNvrModeTheShellEndsWhenItsGuardianIsGone()
        {
            AppDataPaths.DataFolder = Path.Combine(Path.GetTempPath(), "shell-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(AppDataPaths.DataFolder);
            string guardian = Path.Combine(AppEnvironment.GetBaseDirectory(), FilePaths.GuardianExecutableName);
            File.WriteAllText(guardian, "#!/bin/sh\nexit 0\n");
            Process.Start("chmod", "+x \"" + guardian + "\"").WaitForExit();

            var terminator = new AppTerminator(new NoTerminator());
            var ended = new ManualResetEventSlim();
            int exitCode = -1;
            terminator.RegisterExitHandler(code =>
            {
                exitCode = code;
                ended.Set();
            });
            var controller = new NvrShellController(true, new ServerStatusUpdater(new PoolTimerFactory(), new ServerInfoGetterAdapter(new ServerInfoSource(null, null, null, new ServerContext(), null))),
                terminator, null, new SystemControlService());
            Assert.True(controller.IsNvrMode);
            Assert.True(File.Exists(FilePaths.NvrModeMarkerFile));
            var finder = new Finder();
            new NvrGuardian(controller, terminator, finder).Start();
            Assert.True(ended.Wait(10000));
            Assert.Equal(0, exitCode);
        }

        [Fact]
        public void OutsideNvrModeTheShellsActionsDoNothing()
        {
            var terminator = new AppTerminator(new NoTerminator());
            bool ended = false;
            terminator.RegisterExitHandler(code => ended = true);
            var controller = new NvrShellController(false, null, terminator, null, null);
            controller.RequestManualShutdown();
            controller.RequestManualShellSwitchAndReboot();
            Assert.False(ended);
            Assert.False(controller.IsNvrMode);
        }

        [Fact]
        public void OneRunningCopyGoesOnAndAnInstanceNumberIsNoMultiserverWithoutTheSetting()
        {
            var finder = new Finder { Find = filter => new[] { Process.GetCurrentProcess() } };
            string named = null;
            finder.Find = filter =>
            {
                named = filter.Name;
                return new[] { Process.GetCurrentProcess() };
            };
            var single = new InstanceController(finder, -1, ErrorReporter.GetLogger());
            single.Initialize();
            Assert.False(single.IsMultiservered);
            Assert.Equal(AppEnvironment.GetApplicationTitle(), named);
            var instance = new InstanceController(finder, 2, ErrorReporter.GetLogger());
            instance.Initialize();
            Assert.True(instance.IsMultiservered);
            single.Dispose();
            instance.Dispose();
        }

        [Fact]
        public void TheIssuesListShowsTheActiveIssuesTheShellReports()
        {
            var loader = new ServerLoader();
            var list = new IssuesContainerViewModel(loader) { IsResolvedIssuesVisible = false };
            var resolved = new DiagnosticIssue(IssueCode.eModelAuthenticationFailed);
            resolved.Resolve();
            loader.Report(resolved);
            var active = new DiagnosticIssue(IssueCode.eModelAuthenticationFailed);
            active.SetProcessId(42);
            loader.Report(active);
            Assert.Equal(new[] { active }, list.Issues.ToArray());
            list.IsResolvedIssuesVisible = true;
            Assert.Equal(2, list.Issues.Count);
        }

        [Fact]
        public void TheSlidesGoInNameOrderAndCloseAfterTheLast()
        {
            string folder = Path.Combine(Path.GetTempPath(), "slides-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "2.png"), "");
            File.WriteAllText(Path.Combine(folder, "1.jpg"), "");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "");
            var slides = new SlideViewModel(folder);
            bool closed = false;
            slides.Closed += () => closed = true;
            Assert.Equal(Path.Combine(folder, "1.jpg"), slides.CurrentSlide);
            slides.NextCommand.Execute(null);
            Assert.Equal(Path.Combine(folder, "2.png"), slides.CurrentSlide);
            Assert.False(closed);
            slides.Next();
            Assert.True(closed);
        }
    }
}
