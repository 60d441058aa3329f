using System.Windows;
using System.Windows.Controls;
using ExternalSystems.Common;
using ExternalSystems.Common.Events;
using GUISDK;
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;
using Localization;

public partial class EventReceivingSettingsView
{
    public EventReceivingSettingsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The tree control is handed to every new view model; a DataContext that is null or not an
    /// EventReceivingSettingsViewModel throws on the cast.
    /// </summary>
    private void EventReceivingSettingsView_OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var newObject = (EventReceivingSettingsViewModel)e.NewValue;
        newObject.SetDeviceTree(DeviceTree);
    }
}

public static class ExternalSystemObjectTypeExtensions
{
    /// <summary>
    /// Uses the IconNameAttribute text of the enum member, or the member name when there is no
    /// attribute or the value is not a named member.
    /// </summary>
    public static string GetStringValue(this ExternalSystemObjectTypes type)
    {
        System.Type genericEnumType = type.GetType();
        System.Reflection.MemberInfo[] memberInfos = genericEnumType.GetMember(type.ToString());
        if (memberInfos.Length <= 0)
            return type.ToString();

        object[] attribs = memberInfos[0].GetCustomAttributes(typeof(IconNameAttribute), false);
        return attribs.Length > 0 ? ((IconNameAttribute)attribs[0]).IconName : type.ToString();
    }
}
