/*
 * Builds the SDK module from the command-line arguments on startup, then runs tablet fixes,
 * multi-language setup and design and standard GUI resource initialization in turn.
 */
namespace ArchivePlayer {
	using System.Windows;
	using BrirarelSdk;
	using SelvoTra;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application {
		private void Application_Startup(object sender, StartupEventArgs e) {
			// The module returned here is used for multi-language setup below, so it must be
			// created before that call.
			SdkGlobal brirarelPlayerModule = SdkGlobal.CreateModuleAndGetStartVersions<SelvoTraModule>(new SelvoTraConstructor(), new SdkGlobal._ModuleFeatures(e.Args, true));
			Gardalor.GUI.SensorScreenHelper.FixWpfTabletSupportProblems();
			brirarelPlayerModule.InitializeMultiLanguageSupport();
			Gardalor.GUI.Design.DesignIndependenceHelper.InitializeDesignIndependenceSystem();
			Gardalor.GUI.SdkGui.InitializeStandartResources();
		}
	}
}
