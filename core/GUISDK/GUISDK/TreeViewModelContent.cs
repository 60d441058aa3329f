namespace GUISDK
{
    /// <summary>What a <see cref="TreeViewModel"/> node shows: the model object behind the node (a right, a plan...).</summary>
    public class TreeViewModelContent
    {
    }
}
