/*
 * Generic node record holding an integer index and a central value of type T.
 */
using System;

namespace Gardalor.Analysis.SearchStructures.IndexatingField
{
    public struct Node<T>
    {
        public int Index;

        public T CentralValue;
    }
}
