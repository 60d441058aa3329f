using System;

namespace Gardalor.ClientServer.RemoteClientControl.Processors
{
    /// <summary>Has a desktop client put a grid on a monitor.</summary>
    [Serializable, GardalorSerializable]
    public class SetGridInfoProcessor : ClientSideProcessor
    {
        public SetGridInfoProcessor(GridInfo gridInfo)
        {
            GridInfo = gridInfo;
        }

        public GridInfo GridInfo { get; }
    }
}
