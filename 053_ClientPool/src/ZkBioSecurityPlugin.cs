/*
 * Plugin entry point: Initialize registers ZkBioSecurityEventProcessor with the host. PluginId and
 * Id return one fixed GUID that differs from the class's Guid attribute.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;

[PluginGUILocalizedName("Plugins.Integration.ZkBioSecurity.PluginName")]
[Guid("114B786D-7C4C-48A0-B09D-12EB4573B4C5")]
internal class ZkBioSecurityPlugin : IPlugin
{
	public Guid PluginId
	{
		get { return new Guid("2378D6DE-203A-473C-A523-E5370E223A56"); }
	}

	public Guid Id
	{
		get { return PluginId; }
	}

	public string Name
	{
		get { return "Plugins.Integration.ZkBioSecurity.PluginName"; }
	}

	public string Description
	{
		get { return String.Empty; }
	}

	public void Initialize(IPluginHost host)
	{
		host.RegisterEventProcessor(typeof (ZkBioSecurityEventProcessor));
	}
}
