namespace GUISDK.Controls
{
    /// <summary>
    /// The buttons of a <see cref="McMessageBox"/>; the code spells OK both ways.
    /// </summary>
    public enum McMessageBoxButton
    {
        OK,
        YesNo,
        OkCancel,
        Ok = OK,
        OKCancel = OkCancel,
        Close = OK
    }
}
