using Dalledor;
using Dalledor.Imaging;
using System;
using Recar2.Algorithms.UI;
using Recar2.Core;

namespace Recar2
{
    /// <summary> Представляет данные об информационном сообщении с результатами распознавания. </summary>
    public sealed class NumberRecognizedEventArgs : EventArgs
    {
        /// <summary> Получает канал, с которого произошло сообщение. </summary>
        public IVideoChannel Channel { get; }

        /// <summary> Получает данные распознавания номера. </summary>
        public ExtPlateNumber Number { get; }

        /// <summary> Получает изображение области, с которой был считан номер, или <see langword="null"/> при отсутствии
        /// кадра в данных с номера. </summary>
        public IImageMatrix Matrix
        {
            // Prefers the colour matrix from frame metadata when present; otherwise converts the
            // frame's own matrix, which may be greyscale.
            get { return Number.BestFrame == null ? null : Number.BestFrame.Metadata is FrameMetadata metadata ? metadata.ColorMatrix : Number.BestFrame.Matrix.ToMatrix(); }
        }
        public NumberRecognizedEventArgs(IVideoChannel channel, ExtPlateNumber number)
        {
            Verify.Argument.IsNotNull(channel, nameof(channel));
            Verify.Argument.IsNotNull(number, nameof(number));

            Channel = channel;
            Number = number;
        }
    }
}
