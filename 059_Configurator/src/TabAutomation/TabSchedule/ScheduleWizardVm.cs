/*
 * Drives a multi-stage wizard that builds or edits a ScheduledTask. The view model works on a task
 * obtained from DeepCopy of the given task, or on a new once-only task, and keeps _curStage as an
 * index into the stage list. SetStage recomputes the button and text flags and raises
 * CurrentStageChanged so the view can show the matching page and call UpdateCurrentPage back. That
 * page receives this view model, and setting CanGoNextPage previews the page's edits to refresh
 * SummaryText. Next, Back and Finish apply the page into _currentTask. Finish alone sets Result,
 * while both Finish and Cancel raise WizardClosed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Gardalor;
using Gardalor.Action_;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.Schedule;
using Configurator.TabAutomation.TabSchedule.Schedule;
using GUISDK.Helpers;
using Localization;
using Localization.Strings.Configurator;

namespace Configurator.TabAutomation.TabSchedule
{
   public class ScheduleWizardVm: BaseViewModel
  {
    public event System.Action WizardClosed;
    public event System.Action<int> CurrentStageChanged;
    public ICommand CancelCommand { get; }
    public ICommand GoToNextStageCommand { get; }
    public ICommand GoToPreviosStageCommand { get; }
    public ICommand GoToFinishCommand { get; }
    /// <summary>
    /// Stays null unless Finish runs, so a WizardClosed listener can tell a finished wizard from a
    /// cancelled one by checking it.
    /// </summary>
    public ScheduledTask Result { get; private set; }
    public string SummaryText
    {
      get { return NotifyPropertyGet(() => SummaryText); }
      set { NotifyPropertySet(() => SummaryText, value); }
    }
    public string Header
    {
      get { return NotifyPropertyGet(() => Header); }
      set { NotifyPropertySet(() => Header, value); }
    }

    public bool IsSummaryTextEnabled
    {
      get { return NotifyPropertyGet(() => IsSummaryTextEnabled); }
      set { NotifyPropertySet(() => IsSummaryTextEnabled, value); }
    }
    public bool IsHintTextEnabled
    {
      get { return NotifyPropertyGet(() => IsHintTextEnabled); }
      set { NotifyPropertySet(() => IsHintTextEnabled, value); }
    }
    public bool IsNextStageEnabled
    {
      get { return NotifyPropertyGet(() => IsNextStageEnabled); }
      set { NotifyPropertySet(() => IsNextStageEnabled, value); }
    }
    public bool IsPreviosStageEnabled
    {
      get { return NotifyPropertyGet(() => IsPreviosStageEnabled); }
      set { NotifyPropertySet(() => IsPreviosStageEnabled, value); }
    }
    public bool IsFinishEnabled
    {
      get { return NotifyPropertyGet(() => IsFinishEnabled); }
      set { NotifyPropertySet(() => IsFinishEnabled, value); }
    }
    public bool IsNextStageShown
    {
      get { return NotifyPropertyGet(() => IsNextStageShown); }
      set { NotifyPropertySet(() => IsNextStageShown, value); }
    }
    public bool IsFinishShown
    {
      get { return NotifyPropertyGet(() => IsFinishShown); }
      set { NotifyPropertySet(() => IsFinishShown, value); }
    }
    /// <summary>
    /// The page receives the shared services, the working task and this view model, which it can
    /// use to set CanGoNextPage; a null page is stored but not initialized.
    /// </summary>
    internal void UpdateCurrentPage(IScheduleWizardPage uc)
    {
      _curPage = uc;
      _curPage?.Initialize(_channel, _actionHost, _currentTask, _actionSettingsControlFactory, _pluginClientToolSet, this);
    }

    /// <summary>
    /// Stage order as passed to the constructor; _curStage indexes into this list.
    /// </summary>
    private readonly List<Stages> _stagesList = new List<Stages>();
    private int _curStage;
    private IScheduleWizardPage _curPage;
    /// <summary>
    /// Working task that pages edit through Apply; after Finish it becomes Result.
    /// </summary>
    private ScheduledTask _currentTask;
    private readonly SecChannel _channel;
    private readonly IActionHost _actionHost;
    private readonly IActionSettingsControlFactory _actionSettingsControlFactory;
    private readonly IPluginClientToolSet _pluginClientToolSet;

    public ScheduleWizardVm(ScheduledTask initTask, List<Stages> currentStages, string newTaskName, SecChannel channel = null, IActionHost actionHost = null, IActionSettingsControlFactory actionSettingsControlFactory = null, IPluginClientToolSet pluginClientToolSet = null)
    {
      _channel = channel;
      _actionHost = actionHost;
      _actionSettingsControlFactory = actionSettingsControlFactory;
      _pluginClientToolSet = pluginClientToolSet;
      Result = null;
      // Pages edit the object returned by DeepCopy rather than initTask itself; with no initTask a
      // once-only task is created from newTaskName with an empty description.
      _currentTask = initTask != null
        ? initTask.DeepCopy()
        : new ScheduledOnceOnlyTask(newTaskName, String.Empty);
      _curStage = 0;

      IsSummaryTextEnabled = true;
      IsHintTextEnabled = false;

      GoToNextStageCommand = new RelayCommand(GoToNextStage);
      GoToPreviosStageCommand = new RelayCommand(GoToPreviosStage);
      GoToFinishCommand = new RelayCommand(Finish);
      CancelCommand = new RelayCommand(OnCancel);
      // SetStage and the navigation methods index this list at its first and last positions, so
      // currentStages must contain at least one stage.
      foreach (var stage in currentStages)
        AddStage(stage);
    }

    /// <summary>
    /// Example with three stages: on the last one Next is hidden, Finish is shown but disabled, and
    /// Back is enabled; on the first one Back is disabled.
    /// </summary>
    public void SetStage(Stages stage)
    {
      bool isLastStage = (stage == _stagesList[_stagesList.Count - 1]);
      IsNextStageEnabled = CanGoNextPage;
      IsFinishEnabled = false;
      IsPreviosStageEnabled = stage != _stagesList[0];
      IsNextStageShown = !isLastStage;
      IsFinishShown = isLastStage;
      if (IsFinishShown)
      {
        IsSummaryTextEnabled = true;
        IsHintTextEnabled = false;
      }
      // On a stage other than the first and the last, and only when no channel was supplied, the
      // hint text replaces the summary text.
      if(IsPreviosStageEnabled && IsFinishShown == false && _channel == null)
      {
        IsHintTextEnabled = true;
        IsSummaryTextEnabled = false;
      }
      Header = StageToString(stage);
      // FindIndex returns the first match, so with duplicate stages the index of the first
      // occurrence is raised.
      var stageIndex = _stagesList.FindIndex(s => s == stage);
      CurrentStageChanged?.Invoke(stageIndex);
    }



    /// <summary>
    /// Maps to the Finish flag on the last stage and to the Next flag on any other, so a page sets
    /// one property whatever its position.
    /// </summary>
    public bool CanGoNextPage
    {
      get
      {
        if (_curStage == _stagesList.Count - 1) return IsFinishEnabled;
        return IsNextStageEnabled;
      }
      set
      {
        if (_curStage == _stagesList.Count - 1) IsFinishEnabled = value;
        else IsNextStageEnabled = value;
        // When enabled, the page applies its edits to the copy from GetCopyWithNewId instead of
        // _currentTask, and that copy drives the summary; any exception during this preview clears
        // SummaryText instead of propagating.
        try
        {
          if (CanGoNextPage)
          {
            var taskCopy = _currentTask.GetCopyWithNewId();
            _curPage.Apply(ref taskCopy);
            // Apply takes the copy by reference and may replace it; a null result skips the
            // summary update.
            if (taskCopy != null)
              UpdateScheduleHelp(taskCopy);
          }
          else
            if (_curStage != _stagesList.Count - 1)
              SummaryText = String.Empty;
        }
        catch
        {
          SummaryText = String.Empty;
        }
      }
    }

    private string StageToString(Stages stage)
    {
      switch (stage)
      {
        case Stages.TaskNameAndDesc:
          return Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.TaskNameNDescriptionStage;
        case Stages.TaskTrigger:
          return Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.TaskTriggerStage;
        case Stages.TaskActions:
          return Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.TaskActionsStage;
        default:
          return String.Empty;
      }
    }

    private void OnCancel(object o)
    {
      WizardClosed?.Invoke();
    }

    private void AddStage(Stages stage)
    {
      _stagesList.Add(stage);
    }

    /// <summary>
    /// Dispatches on runtime type; a task of none of these types leaves SummaryText as it was.
    /// </summary>
    private void UpdateScheduleHelp(ScheduledTask task)
    {
      if (task is ScheduledOnceOnlyTask)
        UpdateOnceOnlyScheduleSummary((ScheduledOnceOnlyTask)task);
      else if (task is ScheduledEveryDayTask)
        UpdateEveryDayScheduleSummary((ScheduledEveryDayTask)task);
      else if (task is ScheduledEveryWeekTask)
        UpdateEveryWeekScheduleSummary((ScheduledEveryWeekTask)task);
      else if (task is ScheduledEveryMonthTask)
        UpdateEveryMonthScheduleSummary((ScheduledEveryMonthTask)task);
      else if (task is ScheduledByIntervalTask)
        UpdateByIntervalScheduleSummary((ScheduledByIntervalTask)task);
    }

    private void UpdateOnceOnlyScheduleSummary(ScheduledOnceOnlyTask task)
    {
      var taskVm = new OnceOnlyScheduleVm(task);
      SummaryText = taskVm.Description;
    }

    private void UpdateEveryDayScheduleSummary(ScheduledEveryDayTask task)
    {
      var taskVm = new EveryDayScheduleVm(task);
      // A one-day interval uses the every-day text with just the start time; otherwise the
      // schedule view model's Description fills the second slot.
      if (task.DayInterval == 1)
        SummaryText =
          String.Format(Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.EveryDayRepeatInterval, DateToString(taskVm.StartTime));
      else
        SummaryText = String.Format(Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.RepeatInterval, 
          DateToString(taskVm.StartTime),
          taskVm.Description);
    }

    private void UpdateEveryWeekScheduleSummary(ScheduledEveryWeekTask task)
    {
      var _instance = task.GetDaysList();
      // Example: a one-week interval with all 7 days is summarised with the same text as a daily
      // schedule.
      var isEveryDay = task.WeekInterval == 1 && _instance.Count == 7;

      var taskVm=new EveryWeekScheduleVm(task);
      if (isEveryDay)
      {
        SummaryText =
          String.Format(
            Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.EveryDayRepeatInterval,
            DateToString(taskVm.StartTime));
      }
      else
        SummaryText = String.Format(Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.RepeatInterval,
          DateToString(taskVm.StartTime),
          taskVm.Description);
    }

    private void UpdateEveryMonthScheduleSummary(ScheduledEveryMonthTask task)
    {
      var taskVm = new EveryMonthScheduleVm(task);
      var monthsDescription = taskVm.MonthsDescription;
      var daysDescription = taskVm.DaysDescription;
      // All 12 months with all 31 days is shown as daily; all months with fewer days uses the
      // general monthly text.
      if (task.GetMonthList().Count == 12)
      {
        if (task.GetDaysList().Count == 31)
          SummaryText = String.Format(
            Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.EveryDayRepeatInterval,
            DateToString(taskVm.StartTime));
        else
          SummaryText = String.Format(
            Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.MonthRepeatInterval2,
            DateToString(taskVm.StartTime),
            taskVm.Description);
      }
      else
      {

        if (monthsDescription == null && daysDescription == null)
          SummaryText = String.Format(
            Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.MonthRepeatInterval2,
            DateToString(taskVm.StartTime),
            taskVm.Description);
        else
          if (monthsDescription != null)
            SummaryText = String.Format(
              Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.MonthRepeatInterval1,
              DateToString(taskVm.StartTime),
              monthsDescription.Split(':')[1] +
              daysDescription.Split(':')[1].Replace('.', ' '));
      }
    }

    private void UpdateByIntervalScheduleSummary(ScheduledByIntervalTask task)
    {
      var taskVm = new ByIntervalScheduleVm(task);
      // Only the exact values 60 and 3600 get the EveryMinute and EveryHour wording; a value such
      // as 120 falls to the generic text with the view model's Description.
      switch (task.IntervalS)
      {
        case 60:
          SummaryText = String.Format(Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.MonthRepeatInterval2,
            DateToString(taskVm.StartTime), Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.EveryMinute);
          break;
        case 3600:
          SummaryText = String.Format(Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.MonthRepeatInterval2,
            DateToString(taskVm.StartTime), Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.EveryHour);
          break;
        default:
          SummaryText = String.Format(Strings.Configurator.ScheduleWizardFolder.ScheduleWizard.RepeatInterval,
            DateToString(taskVm.StartTime), taskVm.Description);
          break;
      }
    }

    private string DateToString(DateTime date)
    {
      // Uses the current culture's short date and short time formats, joined by a space.
      return date.ToShortDateString() + " " + date.ToShortTimeString();
    }

    /// <summary>
    /// The current page is applied only when its Next or Finish flag is on, so going back from a
    /// page that has not allowed progress does not write its edits into _currentTask.
    /// </summary>
    private void GoToPreviosStage(object o)
    {
      if (_curStage > 0)
      {
        if(CanGoNextPage)
          _curPage.Apply(ref _currentTask);
        _curStage--;
        SetStage(_stagesList[_curStage]);
        // After SetStage, a stage other than the first and last shows the hint, and the first
        // stage shows the summary; unlike SetStage, this ignores _channel.
        if (IsPreviosStageEnabled && !IsFinishShown)
        {
          IsSummaryTextEnabled = false;
          IsHintTextEnabled = true;
        }
        if (!IsPreviosStageEnabled && !IsFinishShown)
        {
          IsSummaryTextEnabled = true;
          IsHintTextEnabled = false;
        }
      }
    }

    private void GoToNextStage(object o)
    {
      if (_curStage < _stagesList.Count - 1)
      {
        // Applied before SetStage, so the page shown for the next stage is initialized with a task
        // that already holds these edits.
        _curPage.Apply(ref _currentTask);
        _curStage++;
        SetStage(_stagesList[_curStage]);
        if (IsPreviosStageEnabled && IsFinishShown == false && _channel == null)
        {
          IsHintTextEnabled = true;
          IsSummaryTextEnabled = false;
        }
        if (IsFinishShown)
        {
          IsSummaryTextEnabled = true;
          IsHintTextEnabled = false;
        }
      }
    }

    /// <summary>
    /// Applies the last page, then publishes the working task as Result before raising
    /// WizardClosed, so listeners can read Result from that event.
    /// </summary>
    private void Finish(object o)
    {
      _curPage.Apply(ref _currentTask);
      Result = _currentTask;
      WizardClosed?.Invoke();
    }
  }
}
