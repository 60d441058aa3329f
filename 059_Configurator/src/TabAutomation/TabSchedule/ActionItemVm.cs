/*
 * Holds one action entry for data binding: Id, Name, Description and the first/last flags store
 * and announce their values through the base class's NotifyPropertyGet/NotifyPropertySet helpers,
 * keyed by a property expression.
 */
using System;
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
    /// Plain auto-property, so assigning a new action raises no change notification, unlike the
    /// other members.
    /// </summary>
    public Gardalor.Action_.IAction Action { get; set; }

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
