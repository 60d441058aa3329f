/*
 * Extends the matrix-update event arguments with one untyped object passed through from the
 * constructor.
 */
using Dalledor.Video;
using System;

namespace Recar2.Core {
    public class MatrixUpdatedEventArgsAdv : MatrixUpdatedEventArgs {
        public MatrixUpdatedEventArgsAdv(DateTime time, Object misc)
            : base(time) {
            MISC = misc;
        }
        public Object MISC { get; private set; }
    }
}
