using System;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing.Commands
{
    /// <summary>The body of a remove command: the channel's stream no longer decoded for the client.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct RemoveCommandData : ISizedStructure
    {
        private int _structureSize;

        public Guid ChannelId;

        public int StreamId;

        public int Flags;

        public int StructureSize
        {
            get { return _structureSize; }
            set { _structureSize = value; }
        }
    }
}
