/*
 * Passes all of its arguments unchanged to FindObjectsCommand and adds no state; only its type
 * sets it apart from the base.
 */
using System;

namespace CommonTools.Indexing
{
    [Serializable]
    [GardalorSerializable]
    public class FindPatternObjectCommand : FindObjectsCommand
    {
        public FindPatternObjectCommand(Gardalor.Analysis.PossibleClasses objectType, int blockWidth, int blockHeight, byte[] blockBytes, int blockStride)
            : base(objectType, blockWidth, blockHeight, blockBytes, blockStride)
        {
        }
    }
}
