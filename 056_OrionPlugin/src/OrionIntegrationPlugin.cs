using System;
using System.Diagnostics;
using Gardalor;
using OrionPlugin;
using OrionPlugin.FaceSync.Settings;

/// <summary>
/// Плагин для интеграции  с Орион Про.
/// </summary>   
/// <remarks>Данный плагин представляет собой связующее звено между сервером сценариев и Орион Про.</remarks>
[PluginGUILocalizedName("Plugins.Integration.Orion.OrionIntegration")]
[PluginHasSettings]
class OrionIntegrationPlugin : IPlugin
{
    /// <summary>
    /// Идентификатор плагина
    /// </summary>
    public Guid Id
    {
        // A new Guid is built on every call, but always from the same literal. The host identifies
        // the plugin by this value, so it must stay constant.
        get { return new Guid("66C74091-1816-415F-AFCD-326A639A960A"); }
    }

    /// <summary>
    /// Имя плагина
    /// </summary>
    public string Name
    {
        // Name and Description return empty strings. The displayed name comes from the
        // PluginGUILocalizedName attribute instead.
        get { return String.Empty; }
    }

    /// <summary>
    /// Описание плагина
    /// </summary>
    public string Description
    {
        get { return String.Empty; }
    }

    /// <summary>
    /// Регистрация плагина
    /// </summary>       
    public void Initialize(IPluginHost host)
    {
        //регистрация событий           
        host.RegisterExternalEvent(typeof(OrionEvent));
        // Both event types must be registered before the processor that raises them, which is
        // registered next.
        host.RegisterExternalEvent(typeof(OrionDoorOpenedEvent));

        //регистрация процессоров событий
        host.RegisterEventProcessor(typeof(OrionEventProcessor));

        //регистрация интеграции Orion
        host.RegisterExternalSystem(OrionSettings.SynchronizationId, "Orion Pro");
        // One JSON converter from the host is shared by the face provider factory and the settings
        // control factory. Settings written by one can therefore be read by the other.
        var jsonConverter = host.GetJsonConverter();
        var externalPersonProvider = new OrionFaceProviderFactory(jsonConverter);
        // The face provider and the settings control are registered under the same
        // SynchronizationId as the external system above. That shared key ties them together.
        host.RegisterExternalFaceProviderFactory(OrionSettings.SynchronizationId, externalPersonProvider);
        var orionSettingsControlFactory = new OrionSettingsControlFactory(jsonConverter);
        host.RegisterExternalSystemSettingsControlFactory(OrionSettings.SynchronizationId, orionSettingsControlFactory);

        // The logger is assigned only at the end of Initialize. Until then Logger is null, and if
        // any registration above throws, it stays null.
        Logger = host.GetLogManager().GetLogger("OrionPluginInfo");
    }

    /// <summary>
    /// Логгер плагина Orion.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private static IMcLogger _logger;

    /// <summary>
    /// Логгер плагина Orion.
    /// </summary>
    public static IMcLogger Logger
    {
        // This is static and shared by the whole plugin. Code running before Initialize completes
        // sees null.
        get { return _logger; }
        private set { _logger = value; }
    }
}
