/*
 * Takes apart an ImageData into plain fields when the command is built, and puts it back together
 * on each FullFrame read.
 */
using System;
using Gardalor;
using Gardalor.Commands.CommandAttributes;

namespace CommonTools.Indexing
{
    [Serializable]
    [NeedVideoAnalyticsServer]
    [GardalorSerializable]
    public class FindObjectsCrossCameraCommand
    {
        private readonly int _width;
        private readonly int _height;
        private readonly int _stride;
        private readonly int _bitsPerPixel;
        private readonly byte[] _bytes;
        private readonly DateTime _timestamp;

        /// <summary>
        /// Every read creates a new ImageData, but all of them share the one stored byte array.
        /// </summary>
        public ImageData FullFrame => new ImageData(_width, _height, _bytes, _timestamp, _bitsPerPixel, _stride);

        public FindObjectsCrossCameraCommand(ImageData fullFrame)
        {
            _width = fullFrame.Width;
            _height = fullFrame.Height;
            _stride = fullFrame.Stride;
            _bitsPerPixel = fullFrame.BitPerPixel;
            _bytes = fullFrame.Data;
            _timestamp = fullFrame.Timestamp;
        }
    }
}
