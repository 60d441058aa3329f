/// <summary>An object of an object collection or image buffer; no member of it is used here.</summary>
public class ImageObject
{
}
