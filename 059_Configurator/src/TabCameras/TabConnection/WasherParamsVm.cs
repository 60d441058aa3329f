/*
 * View model for a washer parameters dialog with OK/Cancel. It passes the header and an empty
 * string to the base, and exposes the WasherParameters it was given.
 */
using Gardalor.RealTimeFrameProviding;
using GUISDK.GuiEngine;

namespace Configurator.TabCameras.TabConnection
{
    [ViewAttribute(typeof(WasherParams))]
    internal class WasherParamsVm : ViewModelWithOkCancelOptions
    {
        public WasherParamsVm(string header, WasherParameters washerParameters)
            : base(header, "")
        {
            WasherParameters = washerParameters;
        }

        public WasherParameters WasherParameters { get; }
    }
}
