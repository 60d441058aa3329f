/*
 * Plugin entry point whose Initialize call saves the host's application info into a static field
 * for other code to read, then registers four event types with the host.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;
using Localization;
using SmokeFireDetectorLogic;

[Guid("F41B3543-2738-4D8B-9FCE-E2399A7E9220")]
public class SmokeFireDetectorPlugin : IPlugin
{
	public Guid Id
	{
		// Matches the class's Guid attribute; a new Guid is built on each read.
		get { return new Guid("F41B3543-2738-4D8B-9FCE-E2399A7E9220"); }
	}

	public string Name
	{
		get { return Strings.Plugins.SmokeFireDetector.PluginName + ". Common."; }
	}

	public string Vendor
	{
		get { return "Macroscop"; }
	}

	public void Initialize(IPluginHost host)
	{
		PluginContext.AppInfo = host.GetAppInfo();

		// Регистрируем события, которые плагин собирается генерировать, чтобы
		// эти события можно было использовать в правилах.
		host.RegisterExternalEvent(typeof(SmokeAlarmEvent));
		host.RegisterExternalEvent(typeof(SmokeVisualisatorEvent));
		host.RegisterExternalEvent(typeof(FireAlarmEvent));
		host.RegisterExternalEvent(typeof(FireVisualisatorEvent));
	}
}

public static class PluginContext
{
	/// <summary>
	/// Stays null until Initialize runs; each later call overwrites it.
	/// </summary>
	public static IPluginAppInfo AppInfo;
}
