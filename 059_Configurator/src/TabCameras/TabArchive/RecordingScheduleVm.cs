/*
 * View model for the recording schedule dialog, carrying the dialog's view and the week intervals
 * it starts from and ends with.
 */
using Gardalor.Config;
using GUISDK.GuiEngine;

namespace Configurator.TabCameras.TabArchive
{
  [View(typeof(RecordingSchedule))]
  internal class RecordingScheduleVm : ViewModelWithOkCancelOptions
  {
    public RecordingScheduleVm(string header)
      : base(header, "")
    {
    }

    public RecordingSchedule RecordingScheduleView { get; set; }
    public WeekIntervals InitialWeekIntervals { get; set; }
    public WeekIntervals ResultSheduleWeekIntervals { get; set; }
  }
}
