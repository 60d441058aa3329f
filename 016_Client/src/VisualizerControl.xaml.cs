/*
 * Control bound to itself: the constructor sets DataContext to the control after
 * InitializeComponent, and each WarningText assignment raises PropertyChanged so bindings refresh.
 */
using System.ComponentModel;

internal partial class VisualizerControl : INotifyPropertyChanged
{
    private string _warningText;

    public VisualizerControl()
    {
        InitializeComponent();
        DataContext = this;
    }

    public string WarningText
    {
        get => _warningText;
        set
        {
            _warningText = value;
            OnPropertyChanged(nameof(WarningText));
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
    }
}
