/*
 * Defines a Button subclass with two WPF dependency properties, a path geometry for its image and
 * a flag for an attention state. Styles and templates can bind to these properties and trigger on
 * them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Configurator.TabServers.OneServerInfo
{
    class ButtonWithImageAndAttentionState : Button
    {
        /// <summary>
        /// Registered with a null default, so PathImage reads null until a geometry is set or
        /// bound.
        /// </summary>
        public static readonly DependencyProperty PathImageProperty = DependencyProperty.Register(
            nameof(PathImage), 
            typeof(PathGeometry), 
            typeof(ButtonWithImageAndAttentionState),
            new FrameworkPropertyMetadata(null!));

        public static readonly DependencyProperty IsAttentionStateProperty = DependencyProperty.Register(
            nameof(IsAttentionState),
            typeof(bool),
            typeof(ButtonWithImageAndAttentionState),
            new FrameworkPropertyMetadata(false));


        public PathGeometry PathImage
        {
            get { return (PathGeometry)GetValue(PathImageProperty); }
            set { SetValue(PathImageProperty, value); }
        }

        public bool IsAttentionState
        {
            get { return (bool)GetValue(IsAttentionStateProperty); }
            set { SetValue(IsAttentionStateProperty, value); }
        }
    }
}
