namespace GUISDK
{
    /// <summary>A tree node whose name can be edited in place; ModelContent is what the node stands for.</summary>
    public class ItemWithEditableNameTreeViewModel : TreeViewModel
    {
        public ItemWithEditableNameTreeViewModel(string name, TreeViewModelContent modelContent) : base(name)
        {
            ModelContent = modelContent;
        }

        public bool IsInEditMode
        {
            get => NotifyPropertyGet(() => IsInEditMode);
            set => NotifyPropertySet(() => IsInEditMode, value);
        }
    }
}
