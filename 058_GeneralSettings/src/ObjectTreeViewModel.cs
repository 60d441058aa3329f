using GUISDK.Controls.Trees.ViewModels.TreeViewModels;

internal class ObjectTreeViewModel : CheckableTreeViewModelWithIcon
{
    private readonly ObjectDto _monitoringObject;

    /// <summary>
    /// The name comes from the object at construction and is not refreshed if the object changes
    /// later.
    /// </summary>
    public ObjectTreeViewModel(ObjectDto monitoringObject, string icon)
        : base(monitoringObject.GetName(), icon)
    {
        _monitoringObject = monitoringObject;
    }

    public ObjectDto ObjectDto => _monitoringObject;
}
