#region Using Directives

using System.Windows.Controls;

#endregion

/// <summary>
/// Интерфейс пользовательского управления для настроек плагина
/// </summary>
internal partial class ChannelSpecificSettingsView : UserControl
{
    #region Constructors

    public ChannelSpecificSettingsView()
    {
        InitializeComponent();
    }
    #endregion
}
