/*
 * Code-behind hosting a viewer that starts playing the given channel id when Initialize is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PeopleCounting3D.Client.GUI
{
	/// <summary>
	/// Interaction logic for DrawingControl.xaml
	/// </summary>
	internal sealed partial class DrawingControl : UserControl
	{
		public DrawingControl()
		{
			InitializeComponent();
		}

		public void Initialize(Guid channelId)
		{
			RtViewer.Play(channelId);
		}
	}
}
