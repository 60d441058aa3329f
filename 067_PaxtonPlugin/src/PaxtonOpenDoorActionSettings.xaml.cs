/*
 * Code-behind for the view that the attribute registers as the settings editor for
 * PaxtonOpenDoorExternalAction.
 */
using System.Windows.Controls;
using Gardalor.GUI.Action_;
using PaxtonPlugin.Settings.ExternalActionSettings;

[RegisterSettingsControl(typeof(PaxtonOpenDoorExternalAction))]
public partial class PaxtonOpenDoorActionSettingsView
{
	public PaxtonOpenDoorActionSettingsView()
	{
		InitializeComponent();
	}
}
