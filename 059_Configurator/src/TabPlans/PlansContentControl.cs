/*
 * Small WPF containers and a menu action for plan items. Each carries an id or a reference that
 * ties the visual back to a channel, plan element, coordinate link, camera or user control. Only
 * the camera control builds its own visual tree; the others are empty shells with one settable
 * property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using GUISDK.Themes;
using Path = System.Windows.Shapes.Path;

namespace Configurator.TabPlans
{
    class CameraContentControl : ContentControl
    {
        public Guid ChannelId { get; set; }
        public Int32 PlanElementId { get; set; }

        /// <summary>
        /// Picks the PTZ or plain camera icon, scales it uniformly into a 35 by 40 viewbox and
        /// wraps it in a border. Hit testing is off on the border, so neither the border nor the
        /// icon takes mouse hits itself.
        /// </summary>
        public CameraContentControl(Boolean isPtz)
        {
            var path = new Path
            {
                Data = isPtz ? PathIconDictionary.GetTemplateByName("PtzOnPlan19Px") : PathIconDictionary.GetTemplateByName("CameraOnPlan19Px"),
                Fill = StyleDictionary.BlueBrushForMouseOver,
                VerticalAlignment = VerticalAlignment.Top,
                Stretch = Stretch.Uniform
            };

            var viewbox = new Viewbox
            {
                Width = 35,
                Height = 40,
                Child = path,
                VerticalAlignment = VerticalAlignment.Top
            };

            var border = new Border
            {
                Child = viewbox,
                IsHitTestVisible = false
            };

            Content = border;
        }
    }

    class ShowCameraFieldOfViewContextMenuAction : MenuAction
    {
        public PlansCamera Camera { get; set; }

        /// <summary>
        /// Passes null to the MenuAction base; Camera is assigned afterwards through its setter.
        /// </summary>
        public ShowCameraFieldOfViewContextMenuAction()
            : base(null)
        {
        }
    }

    public class CoordLinkControl : ContentControl
    {
        public Int32 LinkId{ get; set; }

        public CoordLinkControl()
        {
        }
    }

    class ChannelPopup :Popup
    {
        public Guid ChannelId { get; set; }

        public ChannelPopup()
        {
        }
    }

    class InputOutputControl : ContentControl
    {
        public PlansUserControl PlansUserControl { get; set; }

        public InputOutputControl()
        {
        }
    }
}
