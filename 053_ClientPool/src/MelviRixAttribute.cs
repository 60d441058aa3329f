using System;

#pragma warning disable 1591

/// <summary>
/// Used to mark class or file, which should be ignored by obfuscator
/// </summary>
internal class MelviRixAttribute : Attribute
{
	/// <summary>
	/// Optional comment about obfuscator for plugin developer
	/// </summary>
	public MelviRixAttribute(String comment) { }
}
