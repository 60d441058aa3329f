/// <summary>
/// Reports the number of occupied drive bytes as a long.
/// </summary>
internal interface IDriveUsageProvider
{
    long GetDriveOccupiedBytes();
}
