using System;

/// <summary>
/// Определяет, подлежит ли вызов метода обфускации.
/// Класс помечен как internal,
/// чтобы ReSharper мог опознать аннотацию к параметру метода.
/// </summary>
internal class MelviRixAttribute : Attribute
{
	/// <summary>
	/// The argument is not stored; the attribute only marks code.
	/// </summary>
	public MelviRixAttribute(String WhatIsObfuscated)
	{
	}
}
