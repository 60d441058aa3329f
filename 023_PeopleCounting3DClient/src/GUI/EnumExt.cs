/*
 * Returns an enum member's display text: its translated Description when that is the member's
 * first attribute, otherwise the member name.
 */
using System;
using System.ComponentModel;
using Localization;

namespace PeopleCounting3D.Client.GUI
{
	internal static class EnumExt
	{
		public static string GetDescription(this Enum enumObj)
		{
			object[] attrs = enumObj.GetType().GetField(enumObj.ToString()).GetCustomAttributes(false);
			if (attrs.Length == 0)
				return enumObj.ToString();

			var desc = attrs[0] as DescriptionAttribute;
			if (desc != null)
				return LocalizationManager.Instance.Translate(desc.Description);

			return enumObj.ToString();
		}
	}
}
