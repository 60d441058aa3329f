using System;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing.Commands
{
    /// <summary>The body of an insert command's result: its code, the channel's handle and the size of a decoded frame in the client's shared memory.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct InsertCommandResultData : ISizedStructure
    {
        private int _structureSize;

        public int ResultCode;

        public int ChannelHandle;

        public int BufferSize;

        public int StructureSize
        {
            get { return _structureSize; }
            set { _structureSize = value; }
        }
    }
}
