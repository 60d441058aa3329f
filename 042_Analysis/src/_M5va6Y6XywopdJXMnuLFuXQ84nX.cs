/// <summary>An object of an object collection or image buffer; no member of it is used here.</summary>
public class _M5va6Y6XywopdJXMnuLFuXQ84nX
{
}
