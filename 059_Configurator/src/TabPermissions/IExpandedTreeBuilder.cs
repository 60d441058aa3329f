/*
 * Declares one method that returns a list of IExpandedTree objects.
 */
using System.Collections.Generic;

namespace Configurator.TabPermissions
{
	internal interface IExpandedTreeBuilder
	{
		List<IExpandedTree> GetCurrentPermission();
	}
}
