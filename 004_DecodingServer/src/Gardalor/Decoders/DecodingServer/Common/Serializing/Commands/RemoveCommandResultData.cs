using System;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing.Commands
{
    /// <summary>The body of a remove command's result: the decoder that was removed.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RemoveCommandResultData : ISizedStructure
    {
        private int _structureSize;

        public int DecoderId;

        public int StructureSize
        {
            get { return _structureSize; }
            set { _structureSize = value; }
        }
    }
}
