namespace GUISDK.GuiEngine
{
    /// <summary>Shows view models in windows, each in the view its View attribute names.</summary>
    public interface IWindowPresenter
    {
        /// <summary>Shows the view model with OK and Cancel; returns when the window closes: true when it closed through OK.</summary>
        bool ShowOkCancel(ViewModelWithOkCancelOptions viewModel, WindowPresenterOptions options);
    }
}
