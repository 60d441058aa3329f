/// <summary>One result of a data query.</summary>
public class DataQueryResult
{
}
