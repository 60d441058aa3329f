/*
 * A tree node that also carries a grid type; one constructor attaches the node to a parent, the
 * other builds it without one, and both pass null as the last base argument.
 */
using System.Windows.Media;
using Gardalor.Config;
using Gardalor.GUI;

namespace Configurator.PermissionsEditor
{
	public class GridTypesTreeItem : SimpleTreeItem
	{
		public GridTypes GridType { get;}

		public GridTypesTreeItem(bool isReadOnly,
			bool isEnabled,
			PathGeometry icon,
			string text,
			SimpleTreeItem parent,
			GridTypes gridType,
			bool isHeader) :
			base(isReadOnly, isEnabled, icon, text, parent, isHeader, null)
		{
			GridType = gridType;
		}


		public GridTypesTreeItem(bool isReadOnly,
			bool isEnabled,
			PathGeometry icon,
			string text,
			GridTypes gridType,
			bool isHeader) :
			base(isReadOnly, isEnabled, icon, text, isHeader, null)

		{
			GridType = gridType;
		}
	}
}
