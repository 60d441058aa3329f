/*
 * Custom attribute whose constructor takes a single string code argument.
 */
using System;

internal class MelviRixAttribute : Attribute
{
		public MelviRixAttribute(string reasonCode_)
		{
		}
}
