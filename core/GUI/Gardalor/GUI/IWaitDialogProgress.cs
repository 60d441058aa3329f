namespace Gardalor.GUI
{
    /// <summary>What the work run behind a wait dialog may tell the user while it runs.</summary>
    public interface IWaitDialogProgress
    {
        void SetStatusText(string text);

        void SetProgress(double percent);
    }
}
