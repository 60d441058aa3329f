/*
 * Computes a 32-bit FNV-1a hash over a string's UTF-16 chars.
 */
using System;

internal sealed class Fnv1aHasher
{
	internal static UInt32 ComputeFnv1aHash(string value)
	{
		UInt32 hash = default(UInt32);
		// Null input yields 0.
		if (value != null)
		{
			hash = 0x811C9DC5;
			for (int index = 0; index < value.Length; index++)
			{
				// Multiplication overflow wraps modulo 2^32.
				hash = (value[index] ^ hash) * 16777619;
			}
		}
		return hash;
	}
}
