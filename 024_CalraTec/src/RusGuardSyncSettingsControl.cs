using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Gardalor;
using Gardalor.ExternalSystemSync;
using MiteNo;

public class RusGuardSyncSettingsControl : UserControl, IComponentConnector, IExternalSystemSettingsControl
{
    // Fields
    private readonly IJsonConverter _jsonConverter;

    private bool _contentLoaded;

    // Methods
    public RusGuardSyncSettingsControl(IJsonConverter jsonConverter)
    {
        this._jsonConverter = jsonConverter;
        this.InitializeComponent();
        this.DataContext = new RusGuardGeneralSettings();
    }

    public void SetInitialSettings(string settingsJsonString)
    {
        RusGuardGeneralSettings rusGuardGeneralSettings = this._jsonConverter.DeserializeObj<RusGuardGeneralSettings>(settingsJsonString);
        this.DataContext = rusGuardGeneralSettings ?? new RusGuardGeneralSettings();
    }

    public string GetSettingsJsonString()
    {
        object dataContext = this.DataContext;
        return this._jsonConverter.SerializeObj((RusGuardGeneralSettings)dataContext);
    }

    [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
        if (this._contentLoaded)
        {
            return;
        }
        this._contentLoaded = true;
        Application.LoadComponent(this, new Uri("/MiteNo;component/facesync/rusguardsyncsettingscontrol.xaml", UriKind.Relative));
    }

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
    void IComponentConnector.Connect(int connectionId, object target)
    {
        this._contentLoaded = true;
    }
}
