using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Gardalor;

/// <summary>
/// The hard-hat detector's client side: its overlay is drawn on the channels where the detector
/// (AC4507D5-3F91-43B2-BD43-7832E7A984AD, the analyst whose settings the overlay reads) is set.
/// </summary>
[Guid("CDFEE93F-71DC-4FD1-AAAD-B7DEDEA76361")]
internal class HardHatDetectionClientPlugin : IPlugin
{
    public string Name => Localization.Strings.Plugins.HardHatDetection.DetectorTitle;

    public void Initialize(IPluginHost host)
    {
        host.RegisterRTVisualizer(typeof(HardHatVisualizer), new List<Guid> { Guid.Parse("AC4507D5-3F91-43B2-BD43-7832E7A984AD") });
    }
}
