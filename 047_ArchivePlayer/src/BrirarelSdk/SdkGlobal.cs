using System;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using Gardalor;

namespace BrirarelSdk
{
    /// <summary>
    /// The player's start as its App sees it: the application host (AppHostFactory) over the root module
    /// and the program's constructor. The host starts once the App's own start-up is through (it is
    /// queued on the dispatcher), so the GUI set-up that follows CreateModuleAndGetStartVersions comes
    /// first; it shuts down when the application exits.
    /// </summary>
    public class SdkGlobal
    {
        private readonly AppHostFactory _host;

        private SdkGlobal(AppHostFactory host)
        {
            _host = host;
        }

        public static SdkGlobal CreateModuleAndGetStartVersions<TModule>(IApplicationConstructor application, _ModuleFeatures features)
            where TModule : ModuleBase, new()
        {
            var sdk = new SdkGlobal(AppHostFactory.Create<TModule>(application, new CommandLineArgs2(features.Args, features.IsGuiApplication)));
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(sdk._host.Start));
            Application.Current.Exit += (sender, e) => sdk._host.Shutdown("The archive player is closed");
            return sdk;
        }

        /// <summary>The program's texts and formats follow the user's language.</summary>
        public void InitializeMultiLanguageSupport()
        {
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
        }

        /// <summary>How the program starts: its command line and whether it has windows.</summary>
        public class _ModuleFeatures
        {
            public _ModuleFeatures(string[] args, bool isGuiApplication)
            {
                Args = args;
                IsGuiApplication = isGuiApplication;
            }

            public string[] Args { get; }

            public bool IsGuiApplication { get; }
        }
    }
}
