/*
 * Try-pattern contract: TryResolve returns true and fills result when the given object can be
 * resolved into a ResolvedValue.
 */
using System.Runtime.CompilerServices;

internal interface IValueResolver
{
	bool TryResolve(object value, out ResolvedValue result);
}
