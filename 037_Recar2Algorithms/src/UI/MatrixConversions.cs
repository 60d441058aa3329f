using Dalledor.Imaging;
using Dalledor.Verify;

namespace Recar2.Algorithms.UI
{
    /// <summary>Between the SDK's images (Dalledor.Imaging) and the algorithms' grey matrices; grey pixels are shared, not copied.</summary>
    public static class MatrixConversions
    {
        public static Primitives.Matrix ToMatrix(this IImageMatrix image)
        {
            Argument.IsNotNull(image, nameof(image));
            if (image is Matrix grey)
                return new Primitives.Matrix(grey.Width, grey.Height, grey.Data);
            var target = new Matrix(image.Width, image.Height);
            ((ColorMatrix)image).CopyTo(target, new System.Drawing.Rectangle(0, 0, image.Width, image.Height), 0, 0);
            return new Primitives.Matrix(target.Width, target.Height, target.Data);
        }

        public static Matrix ToMatrix(this Primitives.Matrix matrix)
        {
            Argument.IsNotNull(matrix, nameof(matrix));
            return new Matrix(matrix.Width, matrix.Height, matrix.Data);
        }
    }
}
