/*
 * Describes one node of the system-rights tree as delegates that read and write a value on a
 * UserGroup, plus flags marking headers, combobox options and rights with a counted value. Factory
 * methods choose the kind. Most factories resolve a SystemTreeConfigEditor property by name
 * through reflection, and each delegate call wraps the group in a new SystemTreeConfigEditor and
 * gets or sets that property. Children lets rights nest under headers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Gardalor.Config;
using GUISDK;
using GUISDK.Helpers;
using Localization;
using Gardalor.Config;
using Localization.Strings.Configurator;

namespace Configurator.TabPermissions.SystemTree
{
    internal class SystemRight : TreeViewModelContent
    {
        /// <summary>
        /// Every constructor sets these two delegates; the counted-value pair below is set only by
        /// the constructor taking a counted-value property name and stays null otherwise, so
        /// callers check IsRightWithCountedValue first.
        /// </summary>
        public readonly Action<bool, UserGroup> SaveRightAction;
        public readonly Func<UserGroup, bool> GetRightValue;

        public readonly Action<int, UserGroup> SaveCountedValueAction;
        public readonly Func<UserGroup, int> GetCountedValue;

        public List<SystemRight> Children = new List<SystemRight>();

        public string Name { get; }
        public string Hint { get; set; }
        public bool IsCombobox { get; protected set; }
        public bool IsHeader { get; protected set; }

        /// <summary>
        /// True only for rights made by CreateRightWithCountedValue.
        /// </summary>
        public bool IsRightWithCountedValue { get; protected set; }

        public static SystemRight CreateRight(
            string name, string propertyName, string hint = "")
        {
            return new SystemRight(name, propertyName)
            {
                IsCombobox = false,
                IsHeader = false,
                Hint = hint
            };
        }

        public static SystemRight CreateComboboxRightFromEnum<TEnum>(
            TEnum enumValue,
            string propertyName)
            where TEnum : struct
        {
            // The struct constraint admits any value type, such as int, so non-enums are rejected
            // here at run time.
            if (!typeof(TEnum).IsEnum)
                throw new ArgumentException("Type TEnum given must be an Enum");

            // Resolved once and captured by the delegates; a name with no matching public property
            // gives null here, so the failure appears only when a delegate runs.
            var propertyInfo = typeof(SystemTreeConfigEditor).GetProperty(propertyName);
            
            // Each enum value becomes its own option named by its localized description: saving
            // true stores that value, and reading reports whether the property currently equals
            // it.
            return CreateComboboxRight(
                (enumValue as Enum).GetLocalizedDescription(),
                (value, userGroup) => SaveEnumRight(value, userGroup, propertyInfo, enumValue),
                userGroup => GetEnumRight(userGroup, propertyInfo, enumValue));
        }

        public static SystemRight CreateComboboxRight(
            string name,
            Action<bool, UserGroup> saveRightAction,
            Func<UserGroup, bool> getRightValue)
        {
            return new SystemRight(name, saveRightAction, getRightValue)
            {
                IsCombobox = true,
                IsHeader = false
            };
        }

        public static SystemRight CreateComboboxRight(
            string name,
            string propertyName)
        {
            return new SystemRight(name, propertyName)
            {
                IsCombobox = true,
                IsHeader = false
            };
        }

        public static SystemRight CreateHeaderRight(string name)
        {
            // Header delegates never touch the group: saving does nothing and reading returns
            // false.
            return new SystemRight(name, (b, group) => { }, (group) => false)
            {
                IsCombobox = false,
                IsHeader = true
            };
        }

        public static SystemRight CreateRightWithCountedValue(
            string name,
            string propertyName,
            string countedValuePropertyName,
            string hint = "")
        {
            return new SystemRight(name, propertyName, countedValuePropertyName)
            {
                IsCombobox = false,
                IsHeader = false,
                IsRightWithCountedValue = true,
                Hint =  hint
            };
        }

        private SystemRight(string name, Action<bool, UserGroup> saveRightAction,
            Func<UserGroup, bool> getRightValue)
        {
            SaveRightAction = saveRightAction;
            GetRightValue = getRightValue;
            Name = name;
        }

        private SystemRight(string name, string propertyName)
        {
            var property = typeof(SystemTreeConfigEditor).GetProperty(propertyName);
            Action<bool, UserGroup> save = (value, userGroup)
                => SaveRight(value, userGroup, property);

            Func<UserGroup, bool> get = (userGroup) => GetRight(userGroup, property);

            SaveRightAction = save;
            GetRightValue = get;
            Name = name;
        }

        private SystemRight(string name, string propertyName, string countedValuePropertyName)
        {
            var property = typeof(SystemTreeConfigEditor).GetProperty(propertyName);

            var countedValueProperty =
                typeof(SystemTreeConfigEditor).GetProperty(countedValuePropertyName);

            Action<bool, UserGroup> save = (value, userGroup)
                => SaveRight(value, userGroup, property);

            Func<UserGroup, bool> get = (userGroup) => GetRight(userGroup, property);

            SaveRightAction = save;
            GetRightValue = get;

            Action<int, UserGroup> valueSave = (value, userGroup)
                => SaveCountedValue(value, userGroup, countedValueProperty);

            Func<UserGroup, int> valueGet = (userGroup) => GetValue(userGroup, countedValueProperty);

            SaveCountedValueAction = valueSave;
            GetCountedValue = valueGet;
            Name = name;
        }

        private static void SaveEnumRight<TEnum>(bool value, UserGroup userGroup, 
            PropertyInfo property, TEnum enumValue)
            where TEnum : struct
        {
            // False is ignored because sibling options share one enum property; the selected
            // option's true write alone decides the stored value.
            if (!value)
                return;

            var obj = new SystemTreeConfigEditor(userGroup);
            property.SetValue(obj, enumValue);
        }

        private static bool GetEnumRight<TEnum>(UserGroup userGroup, 
            PropertyInfo property, TEnum enumValue)
            where TEnum : struct
        {
            var obj = new SystemTreeConfigEditor(userGroup);
            // The property value is unboxed to TEnum and compared by value.
            return Equals((TEnum) property.GetValue(obj), enumValue);
        }

        private static void SaveRight(bool value, UserGroup userGroup, PropertyInfo property)
        {
            var obj = new SystemTreeConfigEditor(userGroup);
            property.SetValue(obj, value);
        }

        private static void SaveCountedValue(int value, UserGroup userGroup, PropertyInfo property)
        {
            var obj = new SystemTreeConfigEditor(userGroup);
            property.SetValue(obj, value);
        }

        private static bool GetRight(UserGroup userGroup, PropertyInfo property)
        {
            var obj = new SystemTreeConfigEditor(userGroup);
            // The cast requires the named property to be bool; GetValue below likewise requires an
            // int property.
            return  (bool) property.GetValue(obj);
        }

        private static int GetValue(UserGroup userGroup, PropertyInfo property)
        {
            var obj = new SystemTreeConfigEditor(userGroup);
            return (int) property.GetValue(obj);
        }
    }
}
