/// <summary>What a data query service gives: the data of its query.</summary>
public class DataQueryInfo
{
}
