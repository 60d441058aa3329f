/// <summary>
/// Attribute taking a feature string that the constructor never stores.
/// </summary>
internal class MelviRixAttribute : System.Attribute
{
    public MelviRixAttribute(string feature)
    {
    }
}
