/*
 * Exposes one bindable filter keyword whose setter raises change notification.
 */
using GUISDK.Helpers;

internal class FilterViewModel : BaseViewModel
{
    public string FilterKeyword
    {
        get { return NotifyPropertyGet(() => FilterKeyword); }
        set { NotifyPropertySet(() => FilterKeyword, value); }
    }
}
