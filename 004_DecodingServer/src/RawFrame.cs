/*
 * Plain value type holding a pixel format, Int32Size height and width, and a byte array; copies of
 * the struct share the same Data array.
 */
#region Using directives

using Gardalor;

#endregion

public struct RawFrame
{
  public McPixelFormats PixelFormat;
  public Int32Size Height;
  public Int32Size Width;
  public byte[] Data;
}
