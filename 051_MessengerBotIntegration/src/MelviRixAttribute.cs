/*
 * Attribute whose single string argument is accepted and discarded, so it stores no state.
 */
using System;

internal class MelviRixAttribute : Attribute
{
	public MelviRixAttribute(string _)
	{
	}
}
