/*
 * View model for one action entry in a schedule list. It holds an id, the action itself, a display
 * name and description, and flags marking the first or last element.
 */
using System;
using System.Linq.Expressions;
using Gardalor.Action_;
using GUISDK.Helpers;

namespace Configurator.TabAutomation.TabSchedule
{
	public class ActionItemVm : BaseViewModel
	{
		public Guid Id
		{
			get { return NotifyPropertyGet(() => Id); }
			set { NotifyPropertySet(() => Id, value); }
		}

		/// <summary>
		/// A plain auto-property, unlike the others. It is not routed through NotifyPropertySet, so
		/// assigning it makes no call to that helper.
		/// </summary>
		public IAction Action { get; set; }

		public string Name
		{
			get { return NotifyPropertyGet(() => Name); }
			set { NotifyPropertySet(() => Name, value); }
		}

		public string Description
		{
			get { return NotifyPropertyGet(() => Description); }
			set { NotifyPropertySet(() => Description, value); }
		}

		/// <summary>
		/// IsFirstElement and IsLastElement are set from outside. Nothing in this class keeps them
		/// in step with the item's position.
		/// </summary>
		public bool IsFirstElement
		{
			get { return NotifyPropertyGet(() => IsFirstElement); }
			set { NotifyPropertySet(() => IsFirstElement, value); }
		}

		public bool IsLastElement
		{
			get { return NotifyPropertyGet(() => IsLastElement); }
			set { NotifyPropertySet(() => IsLastElement, value); }
		}
	}
}
