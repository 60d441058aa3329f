/*
 * Registers the interactive search analyst client with the plugin host and attaches
 * ResultVisualizer as its real-time visualizer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.ResultDrawing;

/// <summary>
/// Описывает класс методов плагина.
/// </summary>
[Guid("72AE892A-740D-4615-9141-2053C56756FE")]
internal sealed class InteractiveSearchPlugin : IPlugin
{
    /// <inheritdoc />
    public Guid Id
    {
        get
        {
            // Matches the Guid attribute on this class.
            return new Guid("72AE892A-740D-4615-9141-2053C56756FE");
        }
    }

    /// <inheritdoc />
    public string Name
    {
        get
        {
            return "InteractiveSearch.Client";
        }
    }

    public string Vendor
    {
        get
        {
            return "Sample Vendor Ltd.";
        }
    }

    /// <inheritdoc />
    public void Initialize(IPluginHost host)
    {
        host.RegisterAnalystClient(typeof(InteractiveSearchAnalystClient));
        
        // This GUID equals the Guid attribute on InteractiveSearchAnalystClient, so the visualizer
        // applies to that analyst.
        var properTypes = new List<Guid>
        {
            Guid.Parse("11EA4B56-559B-4AB7-B8A7-80EB116BF56D")
            
        };

        host.RegisterRTVisualizer(typeof(ResultVisualizer), properTypes);
    }
}
