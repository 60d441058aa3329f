/*
 * Attribute whose constructor accepts one string and discards it.
 */
using System;

internal class MelviRixAttribute : Attribute
{
	public MelviRixAttribute(string new_)
	{
	}
}
