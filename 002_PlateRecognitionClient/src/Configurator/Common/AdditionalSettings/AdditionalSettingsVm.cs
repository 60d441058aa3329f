using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;
using AutoVPRSPlugin;
using Gardalor;
using Gardalor.GUI;
using GUISDK.GuiEngine;
using Localization.Strings.AutoVPRSPlugin;
using Microsoft.Win32;
using PlateRecognition.Client.Common;
using PlateRecognition.Client.Configurator.AutoMarshalSettingsEditor;
using PlateRecognition.Commands;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Configurator.Common.AdditionalSettings
{
    /// <summary>
    /// The recognition engine's own settings file of the channel: exported from what the server holds,
    /// or imported from a file, which is sent to the server side and ends the settings dialog
    /// (IsSettingsImported, SettingsImported).
    /// </summary>
    [View(typeof(AdditionalSettingsEditor))]
    internal class AdditionalSettingsVm : ViewModelWithOkCancelOptions
    {
        private readonly IPluginClientToolSet _toolSet;
        private readonly Guid _channelId;
        private readonly Guid _pluginId;

        /// <summary>
        /// The channel settings stay as they are: after an import the dialog gives back the settings it
        /// was opened with and the server applies the file.
        /// </summary>
        public AdditionalSettingsVm(IPluginClientToolSet toolSet, ChannelSettings settings, Guid channelId)
            : this(toolSet, channelId, CarUtils.AnalystVitId)
        {
        }

        protected AdditionalSettingsVm(IPluginClientToolSet toolSet, Guid channelId, Guid pluginId)
            : base(WindowPluginSettings.AdditionalSettings, string.Empty)
        {
            _toolSet = toolSet;
            _channelId = channelId;
            _pluginId = pluginId;
            ImportSettingsCommand = new RelayCommand(o => ChooseFileAndImport());
            ExportSettingsCommand = new RelayCommand(o => ChooseFileAndExport(), o => ServerSettingFileContent?.FileLines != null);
        }

        public event Action SettingsImported;

        public bool IsSettingsImported { get; private set; }

        /// <summary>The settings file as the server side holds it.</summary>
        public SettingsFileContent ServerSettingFileContent { get; set; }

        public ICommand ImportSettingsCommand { get; }

        public ICommand ExportSettingsCommand { get; }

        /// <summary>
        /// Sends the file to the plug-in's server side on the channel; false (and nothing imported) when
        /// the channel did not take it.
        /// </summary>
        public bool ImportSettings(string path)
        {
            var command = new ImportSettingsCommand(new SettingsFileContent(File.ReadAllLines(path)));
            Dictionary<Guid, object> answers = _toolSet.SendChannelsCommand(_pluginId, new List<Guid> { _channelId }, command);
            if (!answers.ContainsKey(_channelId) || (answers[_channelId] as CarCommandResult)?.IsCommandFail == true)
            {
                return false;
            }

            ApplyImportedFile(path);
            IsSettingsImported = true;
            SettingsImported?.Invoke();
            return true;
        }

        public void ExportSettings(string path)
        {
            File.WriteAllLines(path, ServerSettingFileContent.FileLines);
        }

        /// <summary>What the client itself takes from an imported file (nothing here).</summary>
        protected virtual void ApplyImportedFile(string path)
        {
        }

        private void ChooseFileAndImport()
        {
            var dialog = new OpenFileDialog { CheckFileExists = true, Title = WindowPluginSettings.ImportSettings };
            if (dialog.ShowDialog() != true)
            {
                return;
            }

            try
            {
                if (!ImportSettings(dialog.FileName))
                {
                    GUISDK.Controls.McMessageBox.ShowInfo(null, WindowPluginSettings.ImportSettingsFailed);
                }
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "Failed to import the engine settings");
                GUISDK.Controls.McMessageBox.ShowInfo(null, WindowPluginSettings.ImportSettingsFailed);
            }
        }

        private void ChooseFileAndExport()
        {
            var dialog = new SaveFileDialog { OverwritePrompt = true, Title = WindowPluginSettings.ExportSettings };
            if (dialog.ShowDialog() == true)
            {
                ExportSettings(dialog.FileName);
            }
        }
    }
}
