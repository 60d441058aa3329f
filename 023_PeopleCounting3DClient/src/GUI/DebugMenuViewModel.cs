/*
 * Holds debug-menu settings for view binding and turns three UI commands into actions: one lets
 * the user pick a folder for saving depth maps, and the other two invoke callbacks that the owner
 * assigns. Each command is created on first read and then reused. The property setters raise no
 * change notification here.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Input;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace PeopleCounting3D.Client.GUI
{
	internal class DebugMenuViewModel : BaseViewModel
	{
		private RelayCommand _pathChangeCommand;
		private RelayCommand _startDepthMapRecieveCommand;
		private RelayCommand _stopDebugCommand;

		public DebugMenuViewModel()
		{
			// On the byte scale 0–255, 180 is about 71% opaque (180 / 255 ≈ 0.71).
			DepthMapOpacity = 180;
		}

		public byte DepthMapOpacity { get; set; }
		public string DepthMapSavePath { get; set; }
		public bool ShouldSaveDepthMap { get; set; }
		public bool ShouldShowCutMap { get; set; }

		/// <summary>
		/// These are assigned by the owner; while one is null, its matching command does nothing.
		/// </summary>
		public Action DisableDebug;
		public Action StartDepthMapReceive;

		public ICommand PathChangeCommand => _pathChangeCommand ??
		                                     (_pathChangeCommand = new RelayCommand(ChangeDepthMapSavePath));

		public ICommand StopDebugCommand => _stopDebugCommand ?? (_stopDebugCommand = new RelayCommand(StopDebug));

		public ICommand StartDepthMapRecieveCommand =>
			_startDepthMapRecieveCommand ??
			(_startDepthMapRecieveCommand = new RelayCommand(StartDepthMapRecieve));

		private void ChangeDepthMapSavePath(object o)
		{
			using (var folderBrowserDialog = new FolderBrowserDialog())
			{
				// A cancelled dialog leaves DepthMapSavePath unchanged.
				if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
					return;
				// The chosen folder is created if it does not exist, before its path is stored.
				if (folderBrowserDialog.SelectedPath != null)
					Directory.CreateDirectory(folderBrowserDialog.SelectedPath);
				DepthMapSavePath = folderBrowserDialog.SelectedPath;
			}
		}

		private void StopDebug(object o)
		{
			DisableDebug?.Invoke();
		}

		private void StartDepthMapRecieve(object o)
		{
			StartDepthMapReceive?.Invoke();
		}
	}
}
