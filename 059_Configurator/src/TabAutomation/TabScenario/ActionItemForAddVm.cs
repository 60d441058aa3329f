/*
 * Holds one pickable action for the add-scenario dialog: the action's Type, which is later
 * instantiated, and a display name that ToString also returns.
 */
using System;
using GUISDK.Helpers;

namespace Configurator.TabAutomation.TabScenario
{
	internal class ActionItemForAddVm : BaseViewModel
	{
		public ActionItemForAddVm(Type actionType, string name)
		{
			ActionType = actionType;
			Name = name;
		}

		public string Name
		{
			get { return NotifyPropertyGet(() => Name); }
			private set { NotifyPropertySet(() => Name, value); }
		}

		public Type ActionType { get; }

		public override string ToString()
		{
			return Name;
		}
	}
}
