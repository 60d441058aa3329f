using System;
using System.Runtime.InteropServices;
using Gardalor;
using AutoZoom;

/// <summary>
/// Обертка для загрузки плугина на клиенте.
/// </summary>
[Guid("a82d87c3-7cf2-421d-aa70-4a6583d1e0c6")]
class AutoZoomPlugin : IPlugin
{
    /// <summary>
    /// ID плагина
    /// </summary>
    public Guid Id
    {
        get
        {
            // Keep this value identical to the class's Guid attribute; the plugin identifier is
            // given in both places, and changing only one makes them disagree.
            return new Guid("a82d87c3-7cf2-421d-aa70-4a6583d1e0c6");
        }
    }

    /// <summary>
    /// Название плагина
    /// </summary>
    public string Name
    {
        get
        {
            return Localization.Strings.Plugins.AutoZoom.AutoZoomPluginName;
        }
    }

    /// <summary>
    /// Имя системы, к которой относится плагин
    /// </summary>
    public string SystemName
    {
        get
        {
            return "Macroscop";
        }
    }

    /// <summary>
    /// Вызывается клиентом при инициализации плагинов
    /// </summary>
    /// <param name="host">Объект для взаимодействия клиента с плагином</param>
    public void Initialize(IPluginHost host)
    {
        // Registers the add-on's external event type with the client when plugins are initialized.
        host.RegisterExternalEvent(typeof(AutoZoomEvent));
    }
}
