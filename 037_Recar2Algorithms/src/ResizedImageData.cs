using Dalledor;
using Dalledor.Primitives;
using Dalledor.Verify;
using Recar2.Algorithms.Primitives;

namespace Recar2.Algorithms
{
    /// <summary>
    /// Data for resized image.
    /// </summary>
    public struct ResizedImageData
    {
        /// <summary>
        /// initilizes a new instance of ResizedImageData class.
        /// </summary>
        /// <param name="matrix"></param>
        /// <param name="widthPlateInPercent">a width of plate that presented in percents. For example, a width of plate is 40% the width of image.</param>
        /// <param name="prefferedPlateWidth">number of pixles that should be in plate (for example, 100 or 200 px)</param>
        public ResizedImageData(IMatrix matrix, double widthPlateInPercent, int prefferedPlateWidth)
        {
            // The plate width is a fraction of the image width; for example 0.4 means the plate
            // spans 40% of the width.
            WidthPlateInPercent = widthPlateInPercent;
            PrefferedPlateWidth = prefferedPlateWidth;

            // The matrix is dereferenced here, so a null matrix throws a NullReferenceException
            // rather than an argument error.
            InitialImageWidth = matrix.Width;
            InitialImageHeight = matrix.Height;

            //1 / (x * y / z) == z / (x * y)
            ResizeImageFactor = 1.0 / ((InitialImageWidth * WidthPlateInPercent) / prefferedPlateWidth);

            // new Width of image == factor * Width 
            ResizedImageWidth = (int)(ResizeImageFactor * InitialImageWidth);
            // The factor scales the plate to the preferred width; for example a 1000 px wide image
            // with a 0.4 plate and a preferred width of 200 gives 200 / 400 = 0.5, so the image
            // becomes 500 px wide.
            ResizedImageHeight = (int)(ResizeImageFactor * InitialImageHeight);
        }

        /// <summary>
        /// Gets the initial image width
        /// </summary>
        public int InitialImageWidth { get; }

        /// <summary>
        /// Gets the initial image height
        /// </summary>
        public int InitialImageHeight { get; }

        /// <summary>
        /// Gets the resized image width
        /// </summary>
        public int ResizedImageWidth { get; }

        /// <summary>
        /// Gets the resized image height
        /// </summary>
        public int ResizedImageHeight { get; }

        /// <summary>
        /// Gets the width of original plate width
        /// </summary>
        public double WidthPlateInPercent { get; }

        /// <summary>
        /// Gets the width of preffered plate width
        /// </summary>
        public int PrefferedPlateWidth { get; }

        /// <summary>
        /// gets the factor for resizing image
        /// </summary>
        public double ResizeImageFactor { get; }
    }
}
