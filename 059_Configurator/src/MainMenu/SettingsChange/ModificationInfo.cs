/*
 * Describes one settings change for the change list: its category, configuration stage, kind of
 * change, and the Id and display name of the changed item. The editable fields raise property
 * change notifications through BaseViewModel; Id is fixed at construction.
 */
using System;
using GUISDK.Helpers;

namespace Configurator.MainMenu.SettingsChange
{
	internal class ModificationInfo : BaseViewModel
	{
		/// <summary>
		/// The defaults leave Id as the empty Guid and SourceName as null when a change is not tied
		/// to a specific item.
		/// </summary>
		public ModificationInfo(SettingsCategory category, ConfigStages stage, ModificationType type, Guid id = new Guid(), string sourceNameOfSource = null)
		{
			Category = category;
			Stage = stage;
			Type = type;
			Id = id;
			SourceName = sourceNameOfSource;
		}

		public Guid Id { get; }

		public ConfigStages Stage
		{
			get { return NotifyPropertyGet(() => Stage); }
			set { NotifyPropertySet(() => Stage, value); }
		}

		public SettingsCategory Category
		{
			get { return NotifyPropertyGet(() => Category); }
			set { NotifyPropertySet(() => Category, value); }
		}

		public ModificationType Type
		{
			get { return NotifyPropertyGet(() => Type); }
			set { NotifyPropertySet(() => Type, value); }
		}

		public string SourceName
		{
			get { return NotifyPropertyGet(() => SourceName); }
			set { NotifyPropertySet(() => SourceName, value); }
		}

		public bool IsEqual(ModificationInfo anotherItem)
		{
			// Stage is not part of the comparison. Two entries that differ only in stage count as
			// equal. A null argument throws on member access.
			return Id == anotherItem.Id && Category == anotherItem.Category && Type == anotherItem.Type && SourceName == anotherItem.SourceName;
		}
	}
}
