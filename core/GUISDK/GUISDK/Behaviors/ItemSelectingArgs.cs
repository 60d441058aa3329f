namespace GUISDK.Behaviors
{
    /// <summary>
    /// A selection about to change: the item to be selected, and whether the handler cancels the change.
    /// </summary>
    public class ItemSelectingArgs
    {
        public ItemSelectingArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }

        public object NewValue { get; }

        public bool Cancel { get; set; }
    }
}
