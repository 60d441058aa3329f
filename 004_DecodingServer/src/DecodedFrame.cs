/// <summary>
/// Holds one decoded image: its bytes, a timestamp, a width and a height, all set once in the
/// constructor. The byte array is stored as given and not copied. GetTimestamp returns the same
/// value as Timestamp.
/// </summary>
public class DecodedFrame
{
   private readonly byte[] _data;
   private readonly System.DateTime _timestamp;
   private readonly int _width;
   private readonly int _height;

   public DecodedFrame(byte[] imageBytes, System.DateTime timestamp, int width, int height)
   {
      _data = imageBytes;
      _timestamp = timestamp;
      _width = width;
      _height = height;
   }

   public byte[] Data
   {
      get { return _data; }
   }

   public System.DateTime Timestamp
   {
      get { return _timestamp; }
   }

   public int Width
   {
      get { return _width; }
   }

   public int Height
   {
      get { return _height; }
   }

   public System.DateTime GetTimestamp()
   {
      return _timestamp;
   }
}
