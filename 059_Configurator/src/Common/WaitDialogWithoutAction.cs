using System;
using System.Windows;
using Gardalor.GUI;

namespace Configurator.Common
{
	/// <summary>
	/// A wait dialog that runs nothing itself: the caller shows it, reports each step of its long
	/// operation and closes it. It may be called from any thread.
	/// </summary>
	internal class WaitDialogWithoutAction : WaitDialog, IWaitDialog
	{
		private int _operationsCount = 1;
		private int _startedOperations;
		private string _mainOperationText = string.Empty;

		public void Show(bool showLoadingIndicator = true)
		{
			GUIcommon.InvokeIfRequired(() =>
			{
				SetLoadingIndicatorVisible(showLoadingIndicator);
				base.Show();
			});
		}

		public void ShowAndRun(int countOfLongOperations, string firstOperationName, bool showLoadingIndicator = true, string defaultOperationDescription = "")
		{
			PrepareForLongOperations(countOfLongOperations, defaultOperationDescription);
			Show(showLoadingIndicator);
			StartLongOperation(firstOperationName);
		}

		public new void Close()
		{
			GUIcommon.InvokeIfRequired(() => base.Close());
		}

		public void PrepareForLongOperations(int iterationCount, string mainOperationText)
		{
			_operationsCount = Math.Max(1, iterationCount);
			_startedOperations = 0;
			_mainOperationText = mainOperationText ?? string.Empty;
		}

		/// <summary>
		/// Shows the step's text (the main text when empty) and moves the progress to the step's
		/// start; the progress never reaches 100 before the dialog closes.
		/// </summary>
		public void StartLongOperation(string text)
		{
			double progress = Math.Min(99, 100.0 * _startedOperations / _operationsCount);
			_startedOperations++;
			GUIcommon.InvokeIfRequired(() =>
			{
				SetStatusText(string.IsNullOrEmpty(text) ? _mainOperationText : text);
				SetProgress(progress);
			});
		}

		public new void Hide()
		{
			GUIcommon.InvokeIfRequired(() => base.Hide());
		}

		public void ReShow()
		{
			GUIcommon.InvokeIfRequired(() => base.Show());
		}
	}
}
