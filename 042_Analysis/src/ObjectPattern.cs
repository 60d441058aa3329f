/// <summary>The pattern a similarity measure compares objects with; no member of it is used here.</summary>
public class ObjectPattern
{
}
