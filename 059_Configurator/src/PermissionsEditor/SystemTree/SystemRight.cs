/*
 * Describes one node of the system rights tree: a name, a pair of delegates that write and read
 * the right for a UserGroup, flags marking an option or a header, and a Children list. Instances
 * come only from the static factories, because the constructor is private.
 */
using System;
using System.Collections.Generic;
using GUISDK.Helpers;
using Gardalor.Config;

namespace Configurator.PermissionsEditor.SystemTree
{
	public class SystemRight
	{
		public readonly Action<bool, UserGroup> SaveRightAction;

		public readonly Func<UserGroup, bool> GetRightValue;

		public string Name { get; }

		public bool IsCombobox { get; protected set; }

		public bool IsHeader { get; protected set; }

		public static SystemRight CreateRight(string name, Action<bool, UserGroup> saveRightAction, Func<UserGroup, bool> getRightValue)
		{
			return new SystemRight(name, saveRightAction, getRightValue)
			{
				IsCombobox = false,
				IsHeader = false
			};
		}

		/// <summary>
		/// The save delegate writes enumValue only when given true and ignores false; the read
		/// delegate is true when the group's current value equals enumValue. Example: for an option
		/// built from B, save(true) stores B and save(false) leaves the group's value unchanged.
		/// Reading gives true only while the group holds B.
		/// </summary>
		public static SystemRight CreateComboboxRightFromEnum<TEnum>(TEnum enumValue, Action<TEnum, UserGroup> saveRightAction, Func<UserGroup, TEnum> getRightValue) where TEnum : struct
		{
			if (!typeof(TEnum).IsEnum)
			{
				throw new ArgumentException(string.Format("Type {0} given must be an Enum", nameof(TEnum)));
			}
			Action<bool, UserGroup> obj = delegate(bool value, UserGroup userGroup)
			{
				if (value)
				{
					saveRightAction(enumValue, userGroup);
				}
			};
			Func<UserGroup, bool> item = (UserGroup userGroup) => object.Equals(getRightValue(userGroup), enumValue);
			return CreateComboboxRight(((object)enumValue as Enum).GetLocalizedDescription(), obj, item);
		}

		public static SystemRight CreateComboboxRight(string name, Action<bool, UserGroup> saveRightAction, Func<UserGroup, bool> getRightValue)
		{
			return new SystemRight(name, saveRightAction, getRightValue)
			{
				IsCombobox = true,
				IsHeader = false
			};
		}

		public static SystemRight CreateHeaderRight(string name)
		{
			// Headers save nothing and always read false.
			return new SystemRight(name, delegate
			{
			}, (UserGroup group) => false)
			{
				IsCombobox = false,
				IsHeader = true
			};
		}

		public List<SystemRight> Children = new List<SystemRight>();

		private SystemRight(string name, Action<bool, UserGroup> saveRightAction, Func<UserGroup, bool> getRightValue)
		{
			SaveRightAction = saveRightAction;
			GetRightValue = getRightValue;
			Name = name;
		}
	}
}
