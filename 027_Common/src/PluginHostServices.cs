/*
 * Keeps services from the plugin host in static properties that InitializeHostServices fills in.
 * Until CrowdCounterPlugin.Initialize makes that call, AppInfo, LogManager and HostFactory are
 * null. A later call replaces all three with values from the new host.
 */
using Gardalor;
using Localization;

public static class PluginHostServices
{
	/// <summary>
	/// Информация об узле ("сервере")
	/// </summary>
	public static IPluginAppInfo AppInfo { get; private set; }

	/// <summary>
	/// Менеджер журнала
	/// </summary>
	public static IMcLogMgr LogManager { get; private set; }

	/// <summary>
	/// Фабрика для создания клиентских плагинов
	/// </summary>
	public static IPluginHostFactory HostFactory { get; private set; }

	/// <summary>
	/// Инициализация сборки (должна вызываться из реализации IPlugin.Initialize)
	/// используется для инициализации интерфейса сборки
	/// </summary>
	/// <param name="host">Хост серверного плагина</param>
	public static void InitializeHostServices(IPluginHost host)
	{
		AppInfo = host.GetAppInfo();
		LogManager = host.GetLogManager();
		HostFactory = host.CreatePluginHostFabric();
	}
}
