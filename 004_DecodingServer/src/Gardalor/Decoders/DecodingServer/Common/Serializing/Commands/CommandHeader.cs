using System;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing.Commands
{
    /// <summary>The header of a command: its type, its id and the client sending it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CommandHeader : ISizedStructure
    {
        private int _structureSize;

        public CommandType Type;

        public Guid CommandId;

        public Guid ClientId;

        public int StructureSize
        {
            get { return _structureSize; }
            set { _structureSize = value; }
        }
    }
}
