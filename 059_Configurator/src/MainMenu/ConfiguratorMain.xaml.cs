/*
 * Hosts the configurator's main content. When asked to show the common config editor, it swaps its
 * content for a new editor bound to the given view model. It then removes plan image files from
 * that config's folder when no plan in the config references them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Gardalor.Config;
using Gardalor.GUI;
using Common.Config;
using GUISDK;
using Array = System.Array;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Guid = System.Guid;
using Path = System.IO.Path;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;
using Size = System.Windows.Size;

namespace Configurator.MainMenu
{
	public partial class ConfiguratorMain : UserControl, IConfiguratorMain
	{
		public ConfiguratorMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns the text unchanged, with no formatting added.
		/// </summary>
		public string GetFormattedLogStr(string info)
		{
			return info;
		}

		void IConfiguratorMain.ShowCommonConfigEditorPage(CommonConfig cmnConfig,
			ServerCredentials credentials, Guid serverId, CommonConfigEditorVm editorVm)
		{
			var editor = new CommonConfigEditor {DataContext = editorVm};
			this.Content = editor;
			// Cleanup runs after the editor is placed, against the plans of the config passed in.
			RemovePlans(cmnConfig);
		}

		/// <summary>
		/// Files named with a GUID are kept only when a plan references that image id, meaning the
		/// index lookup returns zero or more. Every file whose name does not parse as a GUID is
		/// deleted.
		/// </summary>
		private void RemovePlans(CommonConfig cmnConfig)
		{
			// When the per-config folder is missing there is nothing to clean up.
			if (!Directory.Exists(Path.Combine(ResourcesPath.PlansImagesPathConfigurator,
				cmnConfig.Id.ToString())))
			{
				return;
			}

			foreach (var filename in Directory.GetFiles(Path.Combine(
				ResourcesPath.PlansImagesPathConfigurator, cmnConfig.Id.ToString())))
			{
				Guid imageId;
				if (Guid.TryParse(Path.GetFileName(filename), out imageId))
				{
					if (PlansCommonProcessor.GetPlansIndexByImageId(imageId, cmnConfig.Plans) < 0)
					{
						FileHelper.TryDeleteFile(filename);
					}
				}
				else
				{
					FileHelper.TryDeleteFile(filename);
				}
			}
		}
	}
}
