/*
 * Wraps a settings-control factory so that callers get a WPF element for an action, or null when
 * the factory reports that no settings control exists for it.
 */
using System;
using System.Windows;
using Gardalor.Action_;
using Configurator.TabAutomation.TabSchedule.Action;
using IAction = Gardalor.Action_.IAction;

namespace Configurator.TabAutomation.TabSchedule
{
	class ActionSettingsGuiControlProvider
	{
		private readonly IActionSettingsControlFactory _actionSettingsControlFactory;

		public ActionSettingsGuiControlProvider(IActionSettingsControlFactory actionSettingsControlFactory)
		{
			if (actionSettingsControlFactory == null) throw new ArgumentNullException("actionSettingsControlFactory");
			_actionSettingsControlFactory = actionSettingsControlFactory;
		}

		public UIElement GetGuiControlForAction(IAction action)
		{
			try
			{
				// The factory's result is cast to UIElement; only SettingsControlNotFoundException
				// is caught, so other exceptions and a failing cast still reach the caller.
				return (UIElement)_actionSettingsControlFactory.CreateSettingsControlFor(action);
			}
			catch (SettingsControlNotFoundException)
			{
				return null;
			}
		}
	}
}
