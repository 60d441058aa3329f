/*
 * A checkable tree node wrapping one access record. The record's name becomes the label, the
 * caller picks the icon, and the record stays reachable through ObjectDto.
 */
using GUISDK.Controls.Trees.ViewModels.TreeViewModels;

internal class ObjectTreeViewModel : CheckableTreeViewModelWithIcon
{
    private readonly AccessRecord _monitoringObject;

    public ObjectTreeViewModel(AccessRecord monitoringObject, string icon)
        : base(monitoringObject.GetName(), icon)
    {
        _monitoringObject = monitoringObject;
    }

    public AccessRecord ObjectDto => _monitoringObject;
}
