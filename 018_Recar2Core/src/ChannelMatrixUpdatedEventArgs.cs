/*
 * Carries a video channel and an ordered list of image matrices for a matrix-update event, taking
 * either any number of matrices or an optional colour matrix plus an optional plain matrix. The
 * typed accessors scan the list and return the first entry of the requested type, or null when
 * none matches.
 */
using System.Collections.Generic;
using System.Linq;
using Dalledor;
using Dalledor.Imaging;
using Dalledor.Video;

namespace Recar2.Core {
    public class ChannelMatrixUpdatedEventArgs : MatrixUpdatedEventArgs {
        /// <summary>
        /// Null arguments are dropped rather than stored, so the list holds zero, one or two
        /// entries, with the colour matrix first.
        /// </summary>
        private static IImageMatrix[] WrapMatrices(ColorMatrix colorMatrix, Matrix matrix) {
            if (colorMatrix != null) {
                if (matrix != null)
                    return new IImageMatrix[] {colorMatrix, matrix};
                return new IImageMatrix[] {colorMatrix};
            }

            if (matrix != null)
                return new IImageMatrix[] {matrix};

            return new IImageMatrix[0];
        }

        public ChannelMatrixUpdatedEventArgs(System.DateTime timeStamp, IVideoChannel videoChannel, params IImageMatrix[] matrices) : base(timeStamp) {
            Verify.Argument.IsNotNull(matrices, nameof(matrices));
            this.VideoChannel = videoChannel;
            Matrices = matrices;
        }

        public ChannelMatrixUpdatedEventArgs(System.DateTime timeStamp, IVideoChannel videoChannel, ColorMatrix colorMatrix, Matrix matrix)
            : this(timeStamp, videoChannel, WrapMatrices(colorMatrix, matrix)) { }

        public IVideoChannel VideoChannel { get; }

        public IReadOnlyList<IImageMatrix> Matrices { get; }

        public ColorMatrix ColorMatrix => GetMatrix<ColorMatrix>();

        public Matrix Matrix => GetMatrix<Matrix>();

        public T GetMatrix<T>() where T : class, IImageMatrix => Matrices.OfType<T>().FirstOrDefault();
    }
}
