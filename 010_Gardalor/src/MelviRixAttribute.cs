/*
 * Attribute that accepts a comment string and stores nothing.
 */
using System;

class MelviRixAttribute : Attribute
{
	public MelviRixAttribute(string comment)
	{
	}
}
