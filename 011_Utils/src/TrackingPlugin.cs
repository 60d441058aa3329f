/*
 * Plugin entry point: configures the shared PluginContext, whose logger the analyst uses for
 * errors, before registering TrackingAnalyst with the host.
 */
using System;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.Analysis;

[Guid("72C46AA5-D44C-44D6-9FCF-45AB8F568274")]
internal class TrackingPlugin : IPlugin
{
	public Guid Id => new Guid("72C46AA5-D44C-44D6-9FCF-45AB8F568274");
	public string Name => "Tracking.Server";
	public string Vendor => "Example Vision Ltd";

	public void Initialize(IPluginHost host)
	{
		PluginContext.Configure(host);
		host.RegisterAnalyst(typeof(TrackingAnalyst));
	}
}
