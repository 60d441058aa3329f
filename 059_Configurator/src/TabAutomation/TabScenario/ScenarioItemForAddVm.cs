/*
 * Holds one scenario entry in the add dialog: a fixed id, plus a notifying name and confirmation
 * flag that the view can change. ToString returns the name for display.
 */
using System;
using GUISDK.Helpers;

namespace Configurator.TabAutomation.TabScenario
{
	internal class ScenarioItemForAddVm : BaseViewModel
	{
		public ScenarioItemForAddVm(Guid scenarioId, string name, bool needConfirmation = false)
		{
			ScenarioId = scenarioId;
			Name = name;
			NeedConfirmation = needConfirmation;
		}

		public string Name
		{
			get { return NotifyPropertyGet(() => Name); }
			set { NotifyPropertySet(() => Name, value); }
		}

		public bool NeedConfirmation
		{
			get { return NotifyPropertyGet(() => NeedConfirmation); }
			set { NotifyPropertySet(() => NeedConfirmation, value); }
		}

		public Guid ScenarioId { get; }

		public override string ToString()
		{
			return Name;
		}
	}
}
