/// <summary>The index creator an index structure fabric is initialized with; no member of it is used here.</summary>
public class IndexCreator
{
}
