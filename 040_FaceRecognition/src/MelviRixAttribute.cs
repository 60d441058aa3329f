/*
 * Internal attribute in the global namespace whose constructor takes one string.
 */
using System;

internal class MelviRixAttribute : Attribute
{
	public MelviRixAttribute(string feature)
	{
		
	}
}
