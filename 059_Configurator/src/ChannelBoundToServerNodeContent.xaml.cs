/*
 * Tree-node content that shows a channel's address and feature icons next to the names of its
 * regular, reserved and replication servers, each drawn in its own brush. The constructor copies
 * everything from the channel description and the binding source once, so new binding values need
 * a new instance.
 */
using System.Windows;
using System.Windows.Controls;
using Gardalor;
using GUISDK.Themes;
using Brush = System.Windows.Media.Brush;
using Brushes = System.Windows.Media.Brushes;

namespace Configurator
{
  internal partial class ChannelBoundToServerNodeContent
  {
    /// <summary>
    /// Registered with an empty-string default, which the constructor replaces.
    /// </summary>
    public static readonly DependencyProperty ServerNameProperty =
      DependencyProperty.Register("ServerName", typeof(string), typeof(ChannelBoundToServerNodeContent), new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty ReservedServerNameProperty =
      DependencyProperty.Register("ReservedServerName", typeof(string), typeof(ChannelBoundToServerNodeContent), new PropertyMetadata(string.Empty));
    public static readonly DependencyProperty ReplicationServerNameProperty =
      DependencyProperty.Register("ReplicationServerName", typeof(string), typeof(ChannelBoundToServerNodeContent), new PropertyMetadata(string.Empty));
    /// <summary>
    /// Brush properties default to black until the constructor assigns the theme brushes.
    /// </summary>
    public static readonly DependencyProperty RegularServerColorProperty =
      DependencyProperty.Register("RegularServerColor", typeof(Brush), typeof(ChannelBoundToServerNodeContent), new PropertyMetadata(Brushes.Black));
    public static readonly DependencyProperty ReservedServerColorProperty =
      DependencyProperty.Register("ReservedServerColor", typeof(Brush), typeof(ChannelBoundToServerNodeContent), new PropertyMetadata(Brushes.Black));
    public static readonly DependencyProperty ReplicationServerColorProperty =
      DependencyProperty.Register("ReplicationServerColor", typeof(Brush), typeof(ChannelBoundToServerNodeContent), new PropertyMetadata(Brushes.Black));

    /// <summary>
    /// Bindings in the XAML read the dependency properties directly; these CLR wrappers only
    /// forward to GetValue and SetValue.
    /// </summary>
    public string ServerName
    {
      get { return (string)GetValue(ServerNameProperty); }
      set { SetValue(ServerNameProperty, value); }
    }
    public string ReservedServerName
    {
      get { return (string)GetValue(ReservedServerNameProperty); }
      set { SetValue(ReservedServerNameProperty, value); }
    }
    public string ReplicationServerName
    {
      get { return (string)GetValue(ReplicationServerNameProperty); }
      set { SetValue(ReplicationServerNameProperty, value); }
    }
    public Brush RegularServerColor
    {
      get { return (Brush)GetValue(RegularServerColorProperty); }
      set { SetValue(RegularServerColorProperty, value); }
    }
    public Brush ReservedServerColor
    {
      get { return (Brush)GetValue(ReservedServerColorProperty); }
      set { SetValue(ReservedServerColorProperty, value); }
    }
    public Brush ReplicationServerColor
    {
      get { return (Brush)GetValue(ReplicationServerColorProperty); }
      set { SetValue(ReplicationServerColorProperty, value); }
    }

    public ChannelBoundToServerNodeContent(IChannelDescription description, IBoundToServer bound)
    {
      InitializeComponent();

      // Copies the description's address and feature flags into the embedded basic channel content
      // so its icons match the channel.
      BasicChannelsNodeContent.IpAndPort = description.Ip;
      BasicChannelsNodeContent.IsSoundIcon = description.IsSoundOn;
      BasicChannelsNodeContent.IsPTZIcon = description.IsPTZ;
      BasicChannelsNodeContent.IsInteractiveSearchIcon = description.IsInteractiveSearchEnabled;
      BasicChannelsNodeContent.IsTransmitSoundIcon = description.IsTransmitSoundOn;
      BasicChannelsNodeContent.IsFaceDetector = description.IsFaceDetectorEnabled;

      // Regular, reserved and replication names are told apart by black, orange and blue brushes
      // from the theme.
      RegularServerColor = StyleDictionary.BlackBrush;
      ReservedServerColor = StyleDictionary.OrangeBrush;
      ReplicationServerColor = StyleDictionary.BlueBrush;

      // The regular name is always bracketed, so a state of "Srv1" becomes "[Srv1]" and a null or
      // empty state becomes "[]".
      ServerName = "[" + bound.RegularServerBindingState + "]";
      // Reserved and replication names are null when there is no state, so nothing is shown for an
      // unused binding instead of empty brackets.
      ReservedServerName = !string.IsNullOrEmpty(bound.ReservedServerBindingState) ? "[" + bound.ReservedServerBindingState + "]" : null;
      ReplicationServerName = !string.IsNullOrEmpty(bound.ReplicationServerBindingState) ? "[" + bound.ReplicationServerBindingState + "]" : null;
    }
  }
}
