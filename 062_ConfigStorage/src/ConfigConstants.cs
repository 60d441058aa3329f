/// <summary>
/// Holds the shared configuration format version number, set to 4.
/// </summary>
internal static class ConfigConstants
{
	public const int FormatVersion = 4;
}
