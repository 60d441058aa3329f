/// <summary>The time zones of the system's servers as the single-user configs carry them; the configs are cut with the zones they hold.</summary>
internal class TimeZoneCache
{
}
