/*
 * Attribute whose constructor takes a string argument but stores nothing from it.
 */
using System;

internal class MelviRixAttribute : Attribute
{
	public MelviRixAttribute(string value)
	{
	}
}
