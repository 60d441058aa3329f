using System;

namespace PeopleCounting3D.Client
{
	/// <summary>
	/// What the live overlay shows; the viewer keeps it between sessions of the channel.
	/// </summary>
	[Serializable]
	internal sealed class VisualizerParams
	{
		public bool ShowLine { get; set; } = true;

		public bool ShowTrajectories { get; set; }

		public bool ShowContours { get; set; }
	}
}
