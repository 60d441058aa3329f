/*
 * Holds one security server choice for a connection combobox, with its id, display name and
 * operating system stored through the base view model's notifying property helpers.
 */
using System;
using System.Linq.Expressions;
using static Gardalor.PlatformDependent.PlatformInfo;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabCameras.TabConnection
{
	internal class SecServerComboboxItem : BaseViewModel
	{
		/// <summary>
		/// Builds a new placeholder on every access, so callers never share one instance; the empty
		/// Guid and Invalid system mark that no server is picked.
		/// </summary>
		public static SecServerComboboxItem Empty => new SecServerComboboxItem
		{
			Name = Strings.Configurator.ServerSettingsEditor.NotChosen,
			ServerId = Guid.Empty,
			OperatingSystem = PlatformOperatingSystem.Invalid,
		};

		public Guid ServerId
		{
			get => NotifyPropertyGet(() => ServerId);
			set { NotifyPropertySet(() => ServerId, value); }
		}

		public string Name
		{
			get => NotifyPropertyGet(() => Name);
			set { NotifyPropertySet(() => Name, value); }
		}

		public PlatformOperatingSystem OperatingSystem
		{
			get => NotifyPropertyGet(() => OperatingSystem);
			set { NotifyPropertySet(() => OperatingSystem, value); }
		}

		/// <summary>
		/// Controls that show items through ToString display the server name, or the localized
		/// not-chosen label for the placeholder.
		/// </summary>
		public override string ToString() => Name;
	}
}
