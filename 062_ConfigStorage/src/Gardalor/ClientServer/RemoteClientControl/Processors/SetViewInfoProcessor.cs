using System;

namespace Gardalor.ClientServer.RemoteClientControl.Processors
{
    /// <summary>Has a desktop client show a view on a monitor.</summary>
    [Serializable, GardalorSerializable]
    public class SetViewInfoProcessor : ClientSideProcessor
    {
        public SetViewInfoProcessor(ViewInfo viewInfo)
        {
            ViewInfo = viewInfo;
        }

        public ViewInfo ViewInfo { get; }
    }
}
