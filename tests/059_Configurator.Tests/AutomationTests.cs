using System;
using System.Collections.Generic;
using System.Linq;
using Configurator;
using Configurator.Common;
using Configurator.TabAutomation;
using Configurator.TabAutomation.TabScenario;
using Configurator.TabAutomation.TabSchedule;
using Configurator.TabCameras.CommonConfigLogic;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.RealTimeFrameProviding;
using Gardalor.Scenario;
using Gardalor.Schedule;
using GUISDK;
using GUISDK.GuiEngine;
using GUISDK.Helpers;
using Moq;
using Xunit;

/// <summary>Scenario editing and the schedule wizard of the automation tab, driven as its views drive them.</summary>
[Collection("UserSession")]
public class AutomationTests : IDisposable
{
    private readonly CommonConfig _config = new CommonConfig();
    private readonly SecChannel _gate = new SecChannel { Id = Guid.NewGuid(), Name = "gate", DevTypeId = Guid.NewGuid() };
    private readonly Mock<IUserInteractiveService> _user = new Mock<IUserInteractiveService>();
    private readonly Mock<IWindowPresenter> _windows = new Mock<IWindowPresenter>();
    private static readonly Guid MotionEvent = typeof(MotionDetectedEvent).GUID;

    public AutomationTests()
    {
        _config.ChannelsConfig.RootSecObject.channels.Add(_gate);
        FieldDependenciesInjectorProvider.SetDependenciesInjector(new FieldDependenciesInjector(
            type => type == typeof(IWindowPresenter) ? (object)_windows.Object : type == typeof(IUserInteractiveService) ? _user.Object : null));
    }

    public void Dispose()
    {
        FieldDependenciesInjectorProvider.SetDependenciesInjector(new FieldDependenciesInjector(type => null));
    }

    /// <summary>As AutomationVm builds the scenarios list of a camera.</summary>
    private ScenarioListVm OpenScenarios()
    {
        return new ScenarioListVm(new ChannelGeneralSettings(_gate), _config, true, _user.Object);
    }

    [Fact]
    public void SelectingACameraGivesItsSchedulesScenariosAndSettingsAndAFolderKeepsThem()
    {
        // As ViewModelsFactory.CreateAutomationVm builds the tab and AutomationView passes the tree selection.
        bool loaded = false;
        var automation = new AutomationVm(_config, Mock.Of<IActionSettingsControlFactory>(), Mock.Of<IDeviceInfoProvider>(), _windows.Object,
            Mock.Of<Configurator.TabCameras.TabAnalyze.IPluginSettings>(), _user.Object, null, () => loaded = true, true);
        Assert.True(loaded);

        _gate.EventHandlers[MotionEvent] = new List<ScenarioAction> { new ScenarioAction { Action = new EnableRecAction() } };
        _gate.SheduledTasksList.Add(new ScheduledEveryDayTask("night", ""));

        automation.SelectionChanged(new ChannelTreeViewModel(TreeItemType.Camera, _gate));
        Assert.Equal("gate", automation.SelectedItemName);
        Assert.Single(automation.ScenarioListVm.SystemScenarios.Single(item => item.Id == MotionEvent).ScenarioActions);
        ScheduledTaskSettingsVm schedules = automation.ScheduledTaskSettingsVm;
        Assert.Equal("night", Assert.Single(schedules.ScheduledTasks).TaskName);
        Assert.False(automation.BasicCameraSettingsVm.ModelNotSelected);
        Assert.NotNull(automation.ExternalSystemsVm);

        // A folder is named in the header but leaves the last camera's settings in place.
        var folder = new SecObject { Id = Guid.NewGuid(), Name = "hall" };
        automation.SelectionChanged(new ChannelTreeViewModel(TreeItemType.CategoryItem, folder));
        Assert.Equal("hall", automation.SelectedItemName);
        Assert.Same(schedules, automation.ScheduledTaskSettingsVm);
    }

    [Fact]
    public void UserScenarioIsCreatedWithItsActionThroughTheScenarioDialogs()
    {
        _windows.Setup(windows => windows.ShowOkCancel(It.IsAny<ViewModelWithOkCancelOptions>(), It.IsAny<WindowPresenterOptions>()))
            .Returns((ViewModelWithOkCancelOptions dialog, WindowPresenterOptions options) =>
            {
                if (dialog is AddUserScenarioVm add)
                {
                    add.SelectedScenario.Name = "open gate";
                    add.SelectedAction = add.Actions.Single(action => action.ActionType == typeof(EnableRecAction));
                }
                return dialog.ProcessOkAsync().Result;
            });

        ScenarioListVm list = OpenScenarios();
        list.AddTaskCommand.Execute(ScenarioType.User);

        UserScenario scenario = Assert.Single(_gate.UserScenarios);
        Assert.Equal("open gate", scenario.Name);
        ScenarioAction step = Assert.Single(scenario.ScenarioActions);
        Assert.Equal(RecordInitiatorTypes.ScheduleOrScenario, Assert.IsType<EnableRecAction>(step.Action).Initiator);
        Assert.Equal(new[] { _gate.Id }, step.ChannelIdList);
        var shown = Assert.IsType<UserScenarioItemVm>(list.SelectedScenario);
        Assert.Equal(scenario.Id, shown.Id);
        Assert.Single(shown.ScenarioActions);
    }

    [Fact]
    public void SystemScenarioActionsMoveAndAreDeletedOnlyWhenConfirmedInTheChannelToo()
    {
        var record = new ScenarioAction { Action = new EnableRecAction() };
        var stop = new ScenarioAction { Action = new DisableRecAction() };
        _gate.EventHandlers[MotionEvent] = new List<ScenarioAction> { record, stop };
        ScenarioItem scenario = OpenScenarios().SystemScenarios.Single(item => item.Id == MotionEvent);

        scenario.ScenarioActions[0].ExecuteContextMenuActionCommand.Execute(ContextMenuAction.EnableSchedule);
        Assert.Equal(new[] { stop, record }, _gate.EventHandlers[MotionEvent]);
        Assert.True(scenario.ScenarioActions[1].IsLastItem);

        scenario.ScenarioActions[0].ExecuteContextMenuActionCommand.Execute(ContextMenuAction.DeleteItem);
        Assert.Equal(2, _gate.EventHandlers[MotionEvent].Count);
        _user.Setup(user => user.CanDeleteAction(It.IsAny<string>())).Returns(true);
        scenario.ScenarioActions[0].ExecuteContextMenuActionCommand.Execute(ContextMenuAction.DeleteItem);
        Assert.Equal(new[] { record }, _gate.EventHandlers[MotionEvent]);
        Assert.Single(scenario.ScenarioActions);
    }

    [Fact]
    public void ActionEditorRefusesAnUnsetConditionAndKeepsTheChannelUntilOk()
    {
        _gate.EventHandlers[MotionEvent] = new List<ScenarioAction>();
        var condition = new ScenarioCondition();
        var step = new ScenarioAction { Action = new EnableRecAction(), Conditions = { condition } };

        var editor = new SystemScenarioActionEditorVm(_gate, MotionEvent, step, "record", _config, true, -1, null, Guid.Empty);
        Assert.False(editor.ProcessOkAsync().Result);
        Assert.Equal(ValidationStatus.Error, editor.ValidationResult.Status);
        Assert.Empty(_gate.EventHandlers[MotionEvent]);

        editor.ScenarioAction.Conditions[0].FieldOrderNum = 5;
        editor.ScenarioAction.Conditions[0].Value = 3;
        Assert.True(editor.ProcessOkAsync().Result);
        Assert.Equal(3, Assert.Single(_gate.EventHandlers[MotionEvent]).Conditions[0].Value);
        Assert.Null(condition.Value);
    }

    [Fact]
    public void ActionEditorStoresANewActionForAnEventWithoutHandlers()
    {
        var step = new ScenarioAction { Action = new EnableRecAction() };

        var editor = new SystemScenarioActionEditorVm(_gate, MotionEvent, step, "record", _config, true, -1, null, Guid.Empty);
        Assert.True(editor.ProcessOkAsync().Result);
        Assert.IsType<EnableRecAction>(Assert.Single(_gate.EventHandlers[MotionEvent]).Action);
    }

    [Fact]
    public void ValidatorWarnsOfAnalystNotAttachedAndOfMotionDetectorOff()
    {
        var validator = new ScenarioActionValidator(_config, _gate);

        Assert.False(validator.IsSettingsForSecChannelCorrect(Guid.NewGuid(), out string condition, out string action));
        Assert.Equal(Localization.Strings.Configurator.ScenarioControl.AnalystIsNotEnabledForSecCannel, condition);
        Assert.Equal(Localization.Strings.Configurator.ScenarioControl.NeedToEnableAnalyst, action);

        Assert.False(validator.IsSettingsForSecChannelCorrect(new Guid("62389AA2-1481-4278-BB15-AC4996BF4418"), out condition, out action));
        Assert.Equal(Localization.Strings.Configurator.ScenarioControl.NeedToEnableMotionDetector, action);
        _gate.IsMotionDetectorEnabled = true;
        Assert.True(validator.IsSettingsForSecChannelCorrect(new Guid("62389AA2-1481-4278-BB15-AC4996BF4418"), out condition, out action));
    }

    [Fact]
    public void WizardBuildsAWeeklyTaskThatTheTaskListAddsToTheChannel()
    {
        var pages = new WizardPage[]
        {
            new WizardPage(task => task.TaskName = "night"),
            new WizardPage(task =>
            {
                var weekly = new ScheduledEveryWeekTask(task.TaskName, task.TaskDescription) { Actions = task.Actions };
                weekly.AddDay(DayOfWeek.Monday);
                return weekly;
            }),
            new WizardPage(task => task.Actions.Add(new EnableRecAction()))
        };
        var wizard = new Wizard(() => new ScheduleWizardVm(null, new List<Stages> { Stages.TaskNameAndDesc, Stages.TaskTrigger, Stages.TaskActions },
            "new task", _gate, ActionHostFactory.Create(_gate.Id), null, null), pages);
        var tasks = new ScheduledTaskSettingsVm(new ChannelScheduledTaskSettings(_gate), wizard, new ServerActionTypeProvider(), null, _gate, null, true, _user.Object);

        tasks.AddScheduledTaskCommand.Execute(null);

        var added = Assert.IsType<ScheduledEveryWeekTask>(Assert.Single(_gate.SheduledTasksList));
        Assert.Equal("night", added.TaskName);
        Assert.Equal(DayOfWeek.Monday, Assert.Single(added.GetDaysList()));
        Assert.Same(added, tasks.SelectedScheduledTask.ScheduledTask);
        Assert.Equal(EventAndActionDescriptionsProvider.Instance.ServerActionTypes[typeof(EnableRecAction).GUID].Name,
            Assert.Single(tasks.SelectedScheduledTask.Actions).Name);
    }

    [Fact]
    public void WizardEditsACopySoCancelKeepsTheTaskAndAnInvalidPageDisablesNext()
    {
        var task = new ScheduledOnceOnlyTask("night", "") { Actions = { new EnableRecAction() } };
        var page = new WizardPage(copy => copy.TaskName = "day");
        var wizard = new ScheduleWizardVm(task, new List<Stages> { Stages.TaskNameAndDesc, Stages.TaskTrigger }, "", _gate, null, null, null);
        wizard.CurrentStageChanged += index => wizard.UpdateCurrentPage(page);
        wizard.SetStage(Stages.TaskNameAndDesc);

        wizard.CanGoNextPage = false;
        Assert.False(wizard.IsNextStageEnabled);
        wizard.CanGoNextPage = true;
        wizard.GoToNextStageCommand.Execute(null);
        wizard.CancelCommand.Execute(null);

        Assert.Null(wizard.Result);
        Assert.Equal("night", task.TaskName);
    }

    [Fact]
    public void DeletingATaskNeedsConfirmationAndSelectsTheNextOne()
    {
        ScheduledTask[] created = { new ScheduledOnceOnlyTask("a", ""), new ScheduledOnceOnlyTask("b", ""), new ScheduledOnceOnlyTask("c", "") };
        _gate.SheduledTasksList.AddRange(created);
        var tasks = new ScheduledTaskSettingsVm(new ChannelScheduledTaskSettings(_gate), null, new ServerActionTypeProvider(), null, _gate, null, true, _user.Object);
        tasks.SelectedScheduledTask = tasks.ScheduledTasks[1];
        ContextMenuItem delete = tasks.SelectedScheduledTask.ContextMenuItems.Single(item => item.Action == ContextMenuAction.Delete);

        delete.Execute(null);
        Assert.Equal(3, _gate.SheduledTasksList.Count);
        _user.Setup(user => user.CanDeleteElement()).Returns(true);
        delete.Execute(null);

        Assert.Equal(new[] { created[0], created[2] }, _gate.SheduledTasksList);
        Assert.Same(created[2], tasks.SelectedScheduledTask.ScheduledTask);
    }

    /// <summary>A wizard page: what the page writes into the task (it may replace it), always valid.</summary>
    private class WizardPage : IScheduleWizardPage
    {
        private readonly Func<ScheduledTask, ScheduledTask> _apply;

        public WizardPage(Action<ScheduledTask> change) : this(task => { change(task); return task; })
        {
        }

        public WizardPage(Func<ScheduledTask, ScheduledTask> apply)
        {
            _apply = apply;
        }

        public void Initialize(SecChannel chDef, IActionHost actionHost, ScheduledTask initTask, IActionSettingsControlFactory actionSettingsControlFactory,
            IPluginClientToolSet pluginClientToolSet, ScheduleWizardVm wizardVm)
        {
            wizardVm.CanGoNextPage = true;
        }

        public void Apply(ref ScheduledTask outTask)
        {
            outTask = _apply(outTask);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The wizard window as ScheduleWizardProvider runs it: the page of each stage, Next to the end, Finish.</summary>
    private class Wizard : IScheduleWizardProvider
    {
        private readonly Func<ScheduleWizardVm> _create;
        private readonly WizardPage[] _pages;

        public Wizard(Func<ScheduleWizardVm> create, WizardPage[] pages)
        {
            _create = create;
            _pages = pages;
        }

        public event System.Action GoToVideoAnalyticsRequested;

        public ScheduledTask CreateScheduledTask(Guid secChannelId, ScheduledTask initScheduledTask, IActionSettingsControlFactory actionSettingsControlFactory,
            SecChannel secChannel, IPluginClientToolSet pluginClientToolSet)
        {
            ScheduleWizardVm wizard = _create();
            wizard.CurrentStageChanged += index => wizard.UpdateCurrentPage(_pages[index]);
            wizard.SetStage(Stages.TaskNameAndDesc);
            for (int page = 1; page < _pages.Length; page++)
            {
                wizard.GoToNextStageCommand.Execute(null);
            }
            wizard.GoToFinishCommand.Execute(null);
            return wizard.Result;
        }
    }
}
