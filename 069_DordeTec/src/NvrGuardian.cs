/*
 * Starts a guardian process when the client starts. In NVR mode it also watches that process on a
 * background thread. The heartbeat thread looks for processes named Guardian every 1.5 seconds.
 * The first time none is found, it stops and, on the UI thread, asks the app terminator to exit
 * with code 0. The volatile flag _checkHeartbeat is the only state shared between Start and the
 * heartbeat thread.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Gardalor;
using Gardalor.GUI;
using Gardalor.Util;
using Process = System.Diagnostics.Process;

  public class NvrGuardian {
    private Thread _heartbeatThread;
    private readonly bool _isNvrMode;
    private readonly NvrShellController _shellController;
    private readonly AppTerminator _appTerminator;
    private readonly ProcessFinder _processFinder;
    private volatile bool _checkHeartbeat = true;

    public NvrGuardian(
      NvrShellController shellController,
      AppTerminator appTerminator,
      ProcessFinder processFinder) {
      _shellController = shellController;
      // Read once at construction, so later changes to the shell controller's mode do not affect
      // which guardian is started.
      _isNvrMode = shellController.IsNvrMode;
      _appTerminator = appTerminator;
      _processFinder = processFinder;
    }

    /// <summary>
    /// Outside NVR mode it launches the default guardian process and does no monitoring. Any
    /// failure is logged and not rethrown, so the caller's startup continues.
    /// </summary>
    public void Start() {
      if (Debugger.IsAttached)
        return;
      try {
        if (_isNvrMode) {
          NvrGuardianProcess.StartForNvr();
          _checkHeartbeat = true;
          _heartbeatThread =
            ThreadUtils.CreateThread(HeartbeatLoop, "Nvr Guardian Heartbeat Thread");
          _heartbeatThread.Start();
        } else
          NvrGuardianProcess.StartDefault();
      } catch (Exception ex) {
        ErrorReporter.LogError(ex, "start guardian process");
      }
    }

    /// <summary>
    /// An exception from one lookup is logged and the loop keeps polling. Only an empty or null
    /// result ends it. The Process objects found are disposed in the finally block on every pass.
    /// </summary>
    private void HeartbeatLoop() {
      try {
        while (_checkHeartbeat) {
          Process[] processes = null;
          try {
            try {
              processes = _processFinder.FindProcesses(
                new ProcessNameFilter(ProcessNames.Guardian));
              if (processes == null || processes.Length == 0) {
                _checkHeartbeat = false;
                ErrorReporter.LogMessage(
                  $"Сняли флаг контроля _nvrCheackGuardianHeartbeat = {_checkHeartbeat} ");
                GUIcommon.InvokeIfRequired(OnGuardianLost);
              }
            } catch (Exception ex) {
              ErrorReporter.LogError(ex, "wdklwqkdlwqkdkdlwqkdlkdl");
            }
          } finally {
            if (processes != null)
              foreach (Process process in processes) {
                try {
                  process?.Dispose();
                } catch (Exception ex) {
                  ErrorReporter.LogError(ex, "ekdfjkeweofjkwefnweifheuif");
                }
              }
          }

          if (!_checkHeartbeat)
            break;
          Thread.Sleep(1500);
        }
      } catch (Exception ex) {
        ErrorReporter.LogError(ex, "nwdnewkldnlwek");
      }
    }

    /// <summary>
    /// Exit code 0 makes ApplicationHost.OnTerminating wait up to 20 seconds for startup to finish
    /// before shutdown proceeds.
    /// </summary>
    private void OnGuardianLost() {
      _appTerminator.Terminate(0, "nvr firmware update");
    }
  }
