using System;
using System.Windows.Media;

namespace Gardalor.GUI.PlansViewer
{
    /// <summary>Puts pictures into a plan's field-of-view images.</summary>
    public interface IPlanImagesController
    {
        /// <summary>Shows the picture in the channel's images of the provider; null empties them.</summary>
        void SetPicture(Guid channelId, Guid providerId, ImageSource picture);
    }
}
