/// <summary>The index creator an index structure fabric is initialized with; no member of it is used here.</summary>
public class _d6haSk0ydSXUKoV5FW5vb084FEi
{
}
