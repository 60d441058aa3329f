using System;
using System.Runtime.InteropServices;

namespace Gardalor.Decoders.DecodingServer.Common.Serializing.Commands
{
    /// <summary>The header of a command's result: the command's type and id.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CommandResultHeader : ISizedStructure
    {
        private int _structureSize;

        public CommandType Type;

        public Guid CommandId;

        public int StructureSize
        {
            get { return _structureSize; }
            set { _structureSize = value; }
        }
    }
}
