using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Gardalor.GUI.PlansViewer;

namespace Configurator.TabPlans
{
    /// <summary>Puts the live pictures into the field-of-view images of the plans editor's container.</summary>
    internal class ConfiguratorPlanImagesControlsProvider : IPlanImagesController
    {
        private readonly Panel _container;

        public ConfiguratorPlanImagesControlsProvider(Panel container)
        {
            _container = container;
        }

        public void SetPicture(Guid channelId, Guid providerId, ImageSource picture)
        {
            foreach (FieldOfViewImage image in _container.Children.OfType<FieldOfViewImage>()
                         .Where(image => image.ChannelId == channelId && image.ProviderId == providerId))
            {
                image.Source = picture;
            }
        }
    }
}
