namespace Configurator.TabCameras.TabConnection.PtzTours
{
    // Choise of preset from which the tour will start after continuing the tour.
    //   AtFirst is index = 0 combobox.
    //   FromPrevious is index = 1 combobox.
    internal enum ResumeTourFromPosition
    {
    /// <summary>
    /// The declared order matches the combobox index, so reordering changes the selection mapping.
    /// </summary>
    [System.ComponentModel.Description("Configurator.ToursControl.ContinueFromFirstPreset")]
        AtFirst,
    [System.ComponentModel.Description("Configurator.ToursControl.ContinueFromLastPreset")]
        FromPrevious
    }
}
