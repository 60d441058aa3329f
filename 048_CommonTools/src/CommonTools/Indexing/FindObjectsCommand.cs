/*
 * Immutable request to find objects of one class, with an optional pixel block described by its
 * width, height, stride and bytes. The properties return the constructor arguments as passed.
 */
using System;
using Gardalor.Commands.CommandAttributes;

namespace CommonTools.Indexing
{
    [Serializable]
    [GardalorSerializable]
    [NeedVideoAnalyticsServer]
    public class FindObjectsCommand
    {
        public Gardalor.Analysis.PossibleClasses ObjectType { get; }
        public int BlockWidth { get; }
        public int BlockHeight { get; }
        public int BlockStride { get; }
        /// <summary>
        /// The array reference is stored as given, so later writes to the caller's array are seen
        /// here.
        /// </summary>
        public byte[] BlockBytes { get; }

        public FindObjectsCommand(Gardalor.Analysis.PossibleClasses objectType, int blockWidth, int blockHeight, byte[] blockBytes, int blockStride)
        {
            ObjectType = objectType;
            BlockWidth = blockWidth;
            BlockHeight = blockHeight;
            BlockBytes = blockBytes;
            BlockStride = blockStride;
        }
    }
}
