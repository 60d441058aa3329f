/*
 * Configures interactive search for one channel through a modal OK/Cancel dialog, and reports the
 * analyst client's fixed capabilities. SetSettings picks the starting settings and binds them to a
 * view model. On OK it returns a new PluginSettings and copies the indexing flag onto the channel
 * configuration. On cancel it hands back the caller's settings object untouched. The client needs
 * no frame decoding service, copies settings with a serializable clone and reports no zones.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.Analysis;
using Gardalor.PluginUtils;
using Gardalor.ResultDrawing;
using GUISDK.GuiEngine;
using InteractiveSearch.Common;

/// <summary>
/// This GUID is the analyst type that InteractiveSearchPlugin lists when it registers
/// ResultVisualizer.
/// </summary>
[Guid("11EA4B56-559B-4AB7-B8A7-80EB116BF56D")]
[PluginHasSettings]
[PluginGUILocalizedName("Configurator.ChannelTab.InteractiveSearch")]
[RequiredBaseAnalyst("8D265EBF-BE7A-4370-A131-4EDEB60E12C3")]
[PluginHasRequiredSettingsAttribute]
internal sealed class InteractiveSearchAnalystClient : IVideoAnalystClient
{
    public PluginSettings SetSettings(Guid channelId, ISettingsHost settingsHost, 
        PluginSettings settings, object decodingService, IPluginClientToolSet pluginClientToolSet)
    {
        InteractiveSearchChannelSettings isSettings;
        // The type test is also false for null, so missing settings fall back to the legacy
        // channel values or to the defaults.
        if (!(settings.channelSpecificSettings is InteractiveSearchChannelSettings))
        {
            // Если нет, пробуем собрать из действующих настроек
            var commonConfig = settingsHost.CommonConfig as Gardalor.Config.CommonConfig;
            var channel = commonConfig != null ? commonConfig.ChannelsConfig.GetChannel(channelId) : null;
            // Legacy values are used only when the channel exists and its legacy interactive
            // search flag is set.
            if (channel != null && channel.IsLegacyInteractiveSearchEnabled)
            {
                isSettings = new InteractiveSearchChannelSettings(channel);
            }
            else
            {
                // Если и таких нет - используем пользовательские дефолтные
                isSettings = InteractiveSearchChannelSettings.GetDefaultSettings();
            }
        }
        else
        {
            isSettings = (InteractiveSearchChannelSettings)settings.channelSpecificSettings;
        }

        var vm = new InteractiveSearchChannelSettingsVm(channelId, settingsHost, isSettings);
        var view = new WindowPresenter();
        FieldInjector.Inject(vm, new DialogServices(view, new GUISDK.UserInteractiveService()));
        var option = new WindowPresenterOptions(false, WindowBottomButtons.OkCancel,
            WindowPresenterColorScheme.Outlook2k, true);
        view.ShowOkCancel(vm, option);

        if (vm.IsOkPressed)
        {
            var result = vm.GetSettings();
            var commonConfig = settingsHost.CommonConfig as Gardalor.Config.CommonConfig;
            var channel = commonConfig != null ? commonConfig.ChannelsConfig.GetChannel(channelId) : null;
            if (channel != null)
            {
                // Only the indexing flag is written back to the channel, and the returned settings
                // carry it even when GetChannel finds no channel.
                channel.IsIndexatorEnabled = result.IsIndexing;
            }

            return new PluginSettings
            {
                channelSpecificSettings = result,
            };
        }
        // Cancel returns the same instance it received, even when that instance held no
        // interactive search settings.
        return settings;
    }

    public bool NeedFrameDecodingService()
    {
        return false;
    }

    public object GetChannelSpecificSettingsCopy(object channelSpecificSettings)
    {
        return channelSpecificSettings.CloneSerializable();
    }

    public List<VideoAnalystZone> GetZones(object channelSpecificSettings)
    {
        return new List<VideoAnalystZone>();
    }
}
