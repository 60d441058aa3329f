/// <summary>
/// LookbackMs is 300000 ms; CopyRecords moves its start time back by this much so records stamped
/// slightly earlier on the other server are still read.
/// </summary>
public class SyncConstants
{
    // Допустимая погрешность расчетов таймштампов между серверами
    // Например для репликации событий по камерам на сервере
    public const int LookbackMs = 5 * 60 * 1000; // 5 минут
}
