using System;
using System.Drawing;

using Dalledor.Imaging;
using Dalledor.Verify;

using Recar2.Algorithms;
using Recar2.Algorithms.UI;

namespace Recar2.Core
{
  /// <summary>
  /// Класс отрисовывает метаданные на изображении кадра.
  /// </summary>  
  internal sealed class ImageMetadataHelper
  {
    #region Private fields

    /// <summary>
    /// Kept between calls and recreated only when the metadata area changes size, so frames with
    /// the same text length reuse one bitmap.
    /// </summary>
    private Bitmap _bmpMetaData;
    private ColorMatrix _colorMtxMetaData;
    private ColorMatrix _colorMtxMetaDataSmall;

    #endregion

    /// <summary>
    /// Draws the metadata text into the top-right corner of the frame, 5 pixels from the top and
    /// right edges.
    /// </summary>
    public void RenderMetadata(FrameInfo frameInfo, string metadata)
    {
      Argument.IsNotNull(frameInfo, "frameInfo");
      Argument.IsNotNull(metadata, "metadata");

      int height = Utils.GetHeight(frameInfo.Matrix.Width);
      // The area widens with the text length. For example, with a per-character size of 10 and 12
      // characters, the width is 120, and on a 1920-wide frame x is 1920 - 5 - 120 = 1795.
      int x = frameInfo.Matrix.Width - 5 - Convert.ToInt32(Utils.GetSimSizeOnImage(frameInfo.Matrix.Width) * metadata.Length);
      int width = Convert.ToInt32(Utils.GetSimSizeOnImage(frameInfo.Matrix.Width) * metadata.Length);
      int y = 5;

      // The area where the metadata will be displayed.
      Rectangle rcMetaData = new Rectangle(x, y, width, height);
      // Empty metadata gives zero width, so nothing is drawn. This also stops the Bitmap
      // constructor from getting a zero size.
      if (rcMetaData.Width < 1 || rcMetaData.Height < 1)
        return;

      // Create a temporary bitmap to put image data.
      if (_bmpMetaData == null)
      {
        _bmpMetaData = new Bitmap(rcMetaData.Width, rcMetaData.Height);
      }
      else if (_bmpMetaData.Width != rcMetaData.Width || _bmpMetaData.Height != rcMetaData.Height)
      {
        _bmpMetaData.Dispose();
        _bmpMetaData = new Bitmap(rcMetaData.Width, rcMetaData.Height);
      }

      if (_colorMtxMetaDataSmall == null)
        _colorMtxMetaDataSmall = new ColorMatrix();

      // If the frame metadata carries its own colour matrix, the text is drawn into that matrix.
      // Otherwise it is drawn via the frame's own matrix.
      ColorMatrix cm = (frameInfo.Metadata as FrameMetadata)?.ColorMatrix;

      if (cm != null)
      {
        // If filling fails, the cached bitmap is replaced by one built for this area, and that
        // bitmap is then cached for later calls.
        if (!cm.FillBitmap(_bmpMetaData, rcMetaData))
        {
          // If failed, create new bitmap for current region.
          _bmpMetaData?.Dispose();
          _bmpMetaData = cm.CreateBitmap(rcMetaData);
        }

        Utils.AddMetaDataToImage(_bmpMetaData, metadata, cm.Width);

        // Temporary bitmap to the small matrix.
        _colorMtxMetaDataSmall.Load(_bmpMetaData);

        // Copy the small matrix to the specified region of large.
        _colorMtxMetaDataSmall.CopyTo(cm, new Rectangle(0, 0, rcMetaData.Width, rcMetaData.Height), rcMetaData.X, rcMetaData.Y);
      }
      else
      {
        if (_colorMtxMetaData == null)
          _colorMtxMetaData = new ColorMatrix();

        // The frame matrix is copied into a reused matrix so that the area under the text can be
        // read into the bitmap.
        frameInfo.Matrix.ToMatrix().CopyTo(_colorMtxMetaData);


        if (!_colorMtxMetaData.FillBitmap(_bmpMetaData, rcMetaData))
        {
          // If failed, create new bitmap for current region.
          _bmpMetaData?.Dispose();
          _bmpMetaData = _colorMtxMetaData.CreateBitmap(rcMetaData);
        }

        Utils.AddMetaDataToImage(_bmpMetaData, metadata, frameInfo.Matrix.Width);

        // Temporary bitmap to the small matrix.
        _colorMtxMetaDataSmall.Load(_bmpMetaData);

        // Copy the small matrix to the specified region of large.
        _colorMtxMetaDataSmall.CopyTo(frameInfo.Matrix.ToMatrix(), new Rectangle(0, 0, rcMetaData.Width, rcMetaData.Height),
          rcMetaData.X, rcMetaData.Y);
      }
    }
  }
}
