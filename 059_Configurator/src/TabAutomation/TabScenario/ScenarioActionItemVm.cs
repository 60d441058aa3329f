/*
 * View model for one action row in a scenario's action list. It holds the action, its display
 * name, the edit permission and first/last position flags. Context-menu commands are forwarded to
 * listeners: the command parameter is cast to ContextMenuAction and raised through
 * ContextMenuActionExecuted together with this item, leaving the handling to subscribers.
 */
using System;
using System.Windows.Input;
using GUISDK;
using Gardalor.Scenario;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Config;
using Gardalor;
using Localization;
using System.Windows;
using System.Windows.Controls;
using GUISDK.GuiEngine;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.TabAutomation.TabScenario
{
    class ScenarioActionItemVm : BaseViewModel
    {
        public ScenarioActionItemVm(string name, ScenarioAction action, bool canModify)
        {
            Name = name;
            Action = action;
            CanModify = canModify;

            ExecuteContextMenuActionCommand = new RelayCommand(ExecuteContextMenuAction);
        }

        public ICommand ExecuteContextMenuActionCommand { get; }

        public event Action<ScenarioContextMenuActionItem> ContextMenuActionExecuted;


        public ScenarioAction Action { get; }

        public string Name { get { return NotifyPropertyGet(() => Name); } private set { NotifyPropertySet(() => Name, value); } }

        /// <summary>
        /// IsLastItem and IsFirstItem are set from outside; nothing in this class computes its
        /// position.
        /// </summary>
        public bool IsLastItem { get { return NotifyPropertyGet(() => IsLastItem); } set { NotifyPropertySet(() => IsLastItem, value); } }

        public bool IsFirstItem { get { return NotifyPropertyGet(() => IsFirstItem); } set { NotifyPropertySet(() => IsFirstItem, value); } }

        public bool CanModify { get { return NotifyPropertyGet(() => CanModify); } private set { NotifyPropertySet(() => CanModify, value); } }

        private void ExecuteContextMenuAction(object o)
        {
            // The command parameter must be a ContextMenuAction; any other type makes this cast
            // throw.
            ContextMenuAction action = (ContextMenuAction)o;

            // With no subscriber the command does nothing.
            ContextMenuActionExecuted?.Invoke(new ScenarioContextMenuActionItem(this, action));
        }


    }
}
