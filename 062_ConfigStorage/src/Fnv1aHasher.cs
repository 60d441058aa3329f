/// <summary>
/// Hashes a string's UTF-16 chars by FNV-1a, xoring each in and then multiplying; a null string
/// yields 0.
/// </summary>
internal sealed class Fnv1aHasher
{
	internal static uint ComputeHash(string value)
	{
		uint hash = 0;
		if (value != null)
		{
			hash = 2166136261u;
			for (int i = 0; i < value.Length; i++)
			{
				hash = (value[i] ^ hash) * 16777619u;
			}
		}
		return hash;
	}
}
