/*
 * An attribute type whose constructor takes one string argument and discards it.
 */
using System;

class MelviRixAttribute : Attribute
{
	public MelviRixAttribute(string dummy)
	{ }
}
