/*
 * Animates the progress bar of an already open WaitDialog over a fixed number of steps. The
 * constructor picks the dialog from the application's windows and sizes each step by integer
 * division of 100. Each StartLongOperation call aborts the previous animation thread, jumps the
 * bar to the start of its step, and starts a thread that fills that step in twenty increments one
 * second apart, never going past 99.
 */
using System;
using System.Threading;
using System.Windows;
using Gardalor.GUI;

namespace Configurator.ConfigStorage
{
    public class WaitDialogHelper
    {
        private readonly string _mainText;
        private readonly int _progressStep;
        private readonly WaitDialog _dialog;
        private double _currentProgress = 0;
        private int _stepsCountAlreadyRunning;
        private Thread _thread;

        public WaitDialogHelper(int iterationCount, string mainText = "")
        {
            _mainText = mainText;
            _dialog = FindWaitDialog();
            // Integer division: 3 iterations give steps of 33, more than 100 give 0, and 0 throws
            // DivideByZeroException.
            _progressStep = 100 / iterationCount;
            
        }

        public void StartLongOperation(string text)
        {
            // Aborting first keeps two threads from advancing the same bar at once.
            _thread?.Abort();

            if (string.IsNullOrEmpty(text))
                text = _mainText;

            GUIcommon.InvokeIfRequired(() =>
            {
                // E.g. with a step of 25, the third call starts at 25 * 2 = 50.
                _currentProgress = _progressStep * _stepsCountAlreadyRunning;
                if (_currentProgress > 99)
                    _currentProgress = 99;
                _dialog.SetProgress(_currentProgress);
            });


            _stepsCountAlreadyRunning++;

            var progressStep = _progressStep;
            var fps = 20;
            var timeMs = 20000;
            var sleepTime = timeMs / fps;
            // With a step of 25 each increment is 1.25 and the sleep is 20000 / 20 = 1000 ms, so
            // the step fills in about twenty seconds.
            var currentStep = (double) progressStep/ fps;
            double wholeCurrentProgress = 0;

            _thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        wholeCurrentProgress += currentStep;
                        // The check runs before the update, so exactly twenty increments are
                        // applied when the step divides evenly, e.g. 20 * 1.25 = 25 is not above
                        // 25 and the 21st stops.
                        if (wholeCurrentProgress > _progressStep)
                            break;

                        GUIcommon.InvokeIfRequired(() =>
                        {
                            _currentProgress += currentStep;

                            if (_currentProgress > 99)
                                _currentProgress = 99;

                            _dialog.SetProgress(_currentProgress);
                            _dialog.SetStatusText(text);
                        });
                        Thread.Sleep(sleepTime);
                    }
                }
                catch (Exception )
                {
                }
            });

            _thread.Start();
        }

        private WaitDialog FindWaitDialog()
        {
            WaitDialog waitDialog = null;

            GUIcommon.InvokeIfRequired(() =>
            {
                foreach (var allWindow in Application.Current.Windows)
                {
                    // If several wait dialogs are open, the last one in enumeration order is used.
                    if (allWindow.GetType() == typeof(WaitDialog))
                        waitDialog = (WaitDialog)allWindow;
                }
            });

            return waitDialog;
        }
    }
}
