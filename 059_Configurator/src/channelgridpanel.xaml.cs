/*
 * Shows one channel as a coloured tile whose background marks it as selected, holding a channel,
 * or empty. Every panel adds itself to a static list, so selecting one panel deselects all the
 * others, and GetSelected can find the current one. Assigning Channel queues UpdateProp on the
 * dispatcher, which sets the truncated name and tooltip and then recolours the tile. A panel stays
 * in the shared list, and keeps being deselected by its peers, until Release is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Gardalor.Config;
using Configurator.TabProfiles;
using GUISDK.Themes;


namespace Configurator
{
  public partial class ChannelGridPanel : UserControl
  {

    /// <summary>
    /// Longer names keep their first 13 characters plus "...", so a 20-character name shows as 16
    /// characters.
    /// </summary>
    private const int MaxTextBlockLength = 13;

    private bool     _isSelected;
    private SecChannel _channel;

    /// <summary>
    /// Shared by all instances. Panels are added in the constructor and removed only by Release.
    /// </summary>
    private static readonly List<ChannelGridPanel> PanelsList     = new List<ChannelGridPanel>();
    private static readonly Brush                  EmptyColor     = StyleDictionary.LightBrush;
    private static readonly Brush                  FilledColor    = StyleDictionary.DisabledGrayBrush;
    private static readonly Brush                  SelectedColor  = StyleDictionary.BlueBrush;


    public event EventHandler<ChannelGridPanelSelectionChangedEventArgs> SelectionChanged;



    public ChannelGridPanel()
    {
      InitializeComponent();

      RefreshColor();

      PanelsList.Add(this);

      // Set this to false to change IsSelected without notifying subscribers.
      AllowRaiseSelectedEvent = true;
    }



    public bool AllowRaiseSelectedEvent { get; set; }

    public bool IsSelected
    {
      get => _isSelected;

      set
      {
        // The field is stored before the event fires, so handlers and GetSelected already see the
        // new value.
        _isSelected = value;


        if (AllowRaiseSelectedEvent)
        {
          // Fires on every assignment, including false and repeats of the same value, and before
          // the other panels are deselected.
          var args = new ChannelGridPanelSelectionChangedEventArgs(this, value);
          SelectionChanged?.Invoke(this, args);
        }



        if (value)
        {
          //Отжимаем все кроме себя
          foreach (ChannelGridPanel panel in PanelsList)
          {
            if (!Equals(panel, this))
            {
              // Each deselected panel may raise its own SelectionChanged. Because the value is
              // false, this does not recurse further.
              panel.IsSelected = false;
            }
          }
        }



        RefreshColor();
      }
    }

    public SecChannel Channel
    {
      get => _channel;

      set
      {
        _channel = value;
        // The getter returns the new value at once, but the text and colour change later at
        // Background priority.
        this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(UpdateProp));
      }
    }



    public void Release() => PanelsList.Remove(this);

    /// <summary>
    /// Returns null when no panel is selected.
    /// </summary>
    public static ChannelGridPanel GetSelected() => PanelsList.FirstOrDefault(panel => panel._isSelected);



    private void UpdateProp()
    {
      try
      {
        if (_channel != null)
        {
          MainPanel.ToolTip = _channel.Name;
          // The full name goes on MainPanel's tooltip, and TbText's own tooltip is cleared.
          TbText.ToolTip    = null;

          string channelName;
          if (_channel.Name.Length > MaxTextBlockLength)
          {
            channelName = _channel.Name.Substring(0, MaxTextBlockLength) + "...";
          }
          else
          {
            channelName = _channel.Name;
          }

          TbText.Text = channelName;
        }
        else
        {
          MainPanel.ToolTip = null;
          TbText.Text = string.Empty;
        }


        RefreshColor();
      }
      catch (Exception exception)
      {
        // Logged rather than rethrown, so a failure does not escape the dispatcher callback.
        exception.Log("Error occurred while updating view through dispatcher");
      }
    }

    private void RefreshColor()
    {
      // Selection colour takes precedence over the filled and empty colours.
      if (_isSelected)
      {
        Background = SelectedColor;
      }
      else
      {
        Background = _channel == null
          ? EmptyColor
          : FilledColor;
      }
    }
  }
}
