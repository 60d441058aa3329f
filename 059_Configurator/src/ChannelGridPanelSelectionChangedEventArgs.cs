using System;

namespace Configurator
{
	/// <summary>A channel grid panel was selected or deselected.</summary>
	public class ChannelGridPanelSelectionChangedEventArgs : EventArgs
	{
		public ChannelGridPanelSelectionChangedEventArgs(ChannelGridPanel panel, bool isSelected)
		{
			Panel = panel;
			IsSelected = isSelected;
		}

		public ChannelGridPanel Panel { get; }

		public bool IsSelected { get; }
	}
}
