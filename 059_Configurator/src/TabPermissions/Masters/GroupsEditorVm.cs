/*
 * Defines GroupCategory, with each value tagged by a Description key, and ErrorState, which lists
 * three name errors plus None.
 */
using System.ComponentModel;
using Gardalor.Config;

namespace Configurator.TabPermissions.Masters
{
	internal enum GroupCategory
	{
		[Description("Configurator.PermissionsEditor.JuniourAdmin")]
		JuniorAdmininstartor,
		[Description("Configurator.PermissionsEditor.Operator")]
		Operator
	}

	internal enum ErrorState
	{
		EmptyName,
		NameAlreadyExist,
		InvalidCharactersInName,
		None
	}
}
