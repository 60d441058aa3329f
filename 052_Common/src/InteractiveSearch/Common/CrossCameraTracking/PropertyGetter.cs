namespace InteractiveSearch.Common.CrossCameraTracking
{
    /// <summary>Reads a property of an item (FrameLinkGrouping's grouping key).</summary>
    public delegate T1 PropertyGetter<T0, T1>(T0 item);
}
