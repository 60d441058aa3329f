/// <summary>A collector of a part's work statistics, asked for them in turn by the server's statistics.</summary>
public abstract class StatisticsCollectorBase
{
}
