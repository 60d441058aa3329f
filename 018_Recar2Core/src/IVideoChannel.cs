using System;
using System.Windows.Forms;
using Dalledor.Diagnostics.Logs;
using Dalledor.Video;
using Recar2.Algorithms;

namespace Recar2.Core
{
    /// <summary>A channel of the kernel: its video source, frames and recognition.</summary>
    public interface IVideoChannel
    {
        int Id { get; }

        string ChannelName { get; set; }

        event EventHandler ChannelNameChanged;

        ILog Log { get; }

        VideoChannelMode Mode { get; }

        /// <summary>The frames' source; the channel's frames go to recognition while the kernel runs.</summary>
        IVideoSource VideoSource { get; set; }

        /// <summary>Raised for every frame of the source.</summary>
        event EventHandler<ChannelMatrixUpdatedEventArgs> MatrixUpdated;

        /// <summary>Raised for every decision on the channel.</summary>
        event EventHandler<RecognizedEventArgs> NumberRecognized;

        /// <summary>The stage of recognition and the frames queued, as text.</summary>
        string StateText { get; }

        DialogResult ShowAlgsSetupForm(IWin32Window owner);

        void SetupTransformation(IWin32Window owner);
    }
}
