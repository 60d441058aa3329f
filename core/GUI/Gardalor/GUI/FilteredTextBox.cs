// Screens name the digits-only box both in GUISDK and in GUI (clr-namespace:Gardalor.GUI;assembly=GUI):
// it is built once, in GUISDK, and GUI hands it on.
[assembly: System.Runtime.CompilerServices.TypeForwardedTo(typeof(Gardalor.GUI.FilteredTextBox))]
