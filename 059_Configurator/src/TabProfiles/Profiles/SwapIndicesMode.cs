/*
 * Lists two modes, MoveTo and Swap, with default numbering of 0 and 1.
 */
namespace Configurator.TabProfiles.Profiles
{
	internal enum SwapIndicesMode
	{
		MoveTo,
		Swap
	}
}
