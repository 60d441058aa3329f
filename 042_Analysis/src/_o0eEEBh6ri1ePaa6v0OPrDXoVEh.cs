/// <summary>The pattern a similarity measure compares objects with; no member of it is used here.</summary>
public class _o0eEEBh6ri1ePaa6v0OPrDXoVEh
{
}
