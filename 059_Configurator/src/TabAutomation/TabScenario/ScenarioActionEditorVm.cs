/*
 * Abstract base for dialogs that edit one scenario action attached to a channel event. The
 * constructor stores the editing context and keeps the result of ScenarioAction.DeepCopy() rather
 * than the passed instance. CanProcessOk gates confirmation: it checks each condition and then the
 * action itself, and stops at the first unconfigured one. It publishes either that failure's
 * message or an empty result through ValidationResult. The actual commit is left to each
 * subclass's TryProcessOkAsync.
 */
using System;
using System.Threading.Tasks;
using GUISDK;
using GUISDK.GuiEngine;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.Scenario;
using GUISDK.Validators;
using Localization;
using Gardalor.GUI;
using Microsoft.Win32;
using GUISDK.Helpers;
using System.Windows.Controls;
using Action = System.Action;
using ValidationResult = GUISDK.Validators.ValidationResult;


namespace Configurator.TabAutomation.TabScenario
{
    /// <summary>
    /// Для редактирования сценариев и действий.
    /// </summary>
    [View(typeof(ScenarioActionEditor))]
    abstract class ScenarioActionEditorVm : ViewModelWithOkCancelOptions
    {
        /// <summary>
        /// Kept for subclasses; this class only assigns it.
        /// </summary>
        protected readonly bool _isAddingMode;


        protected ScenarioActionEditorVm(SecChannel secChannel, Guid eventId, ScenarioAction scenarioAction,
            string actionName, 
            CommonConfig commonConfig, bool isAddingMode, int selectedActionIndex, 
            IActionSettingsControlFactory actionSettingsControlFactory, Guid secObjectId)
            : 
                base(actionName, "")
        {
            _isAddingMode = isAddingMode;

            SecChannel = secChannel;
            EventId = eventId;
            // Edits go to the object returned by DeepCopy, not to the scenarioAction argument
            // itself.
            ScenarioAction = scenarioAction.DeepCopy();
            ActionName = actionName;
            CommonConfig = commonConfig;
            SelectedActionIndex = selectedActionIndex;
            ActionSettingsControlFactory = actionSettingsControlFactory;
            SecObjectId = secObjectId;
        }

        public IActionSettingsControlFactory ActionSettingsControlFactory { get; }

        public Guid EventId { get; }

        /// <summary>Id объекта охранной зоны. Пустой guid, если сработал сценарий в канале.</summary>
        public Guid SecObjectId { get; }

        public CommonConfig CommonConfig { get; }

        public SecChannel SecChannel { get; }

        public ScenarioAction ScenarioAction { get; }

        public string ActionName { get; }

        public int SelectedActionIndex { get; }

        /// <summary>Результат валидации объекта.</summary>
        public ValidationResult ValidationResult { get { return NotifyPropertyGet(() => ValidationResult); } set { NotifyPropertySet(() => ValidationResult, value); } }

        /// <summary>Проверить, что условия и действие сценария настроены.</summary>
        protected override bool CanProcessOk(object o)
        {
            // Conditions are checked before the action. When both are incomplete, the condition
            // error is the one shown.
            foreach (ScenarioCondition scenarioCondition in ScenarioAction.Conditions)
            {
                if (!scenarioCondition.IsConfigured)
                {
                    ValidationResult = new ValidationResult(ValidationStatus.Error, Strings.Configurator.ServersTab.ScenarioError);
                    return false;
                }
            }
            if (!ScenarioAction.Action.IsConfigurated)
            {
                ValidationResult = new ValidationResult(ValidationStatus.Error, Strings.Configurator.ServersTab.ScenarioActionError);
                return false;
            }

            // Resetting to Empty clears a message left by an earlier failed check, since the
            // property otherwise keeps its last value.
            ValidationResult = ValidationResult.Empty;

            return true;
        }

        /// <summary>
        /// Re-declared abstract so every concrete editor must supply its own commit logic.
        /// </summary>
        protected abstract override Task<bool> TryProcessOkAsync();
    }
}
