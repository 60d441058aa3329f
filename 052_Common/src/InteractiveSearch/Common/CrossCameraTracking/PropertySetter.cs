namespace InteractiveSearch.Common.CrossCameraTracking
{
    /// <summary>Sets a property of an item (FrameLinkGrouping.AssignProperty).</summary>
    public delegate void PropertySetter<T0, T1>(T0 item, T1 value);
}
