/*
 * Shows startup dialogs: a modal slide show gated by a marker file and the current language, a
 * questionnaire for the demo build, and a purchase-info window for the domestic or international
 * demo build. Each method takes the owner window, returns at once when its condition fails, and
 * otherwise blocks in ShowDialog until the dialog closes.
 */
using System.Globalization;
using System.IO;
using System.Windows;
using GUISDK.Controls;
using Localization;
using Gardalor.GUI;
using GUISDK.Helpers;
using System;
using Gardalor;
using IFrame = Gardalor.Server.IFrame;

public class DemoDialogs
{
    public static void ShowSlides(Window window)
    {
        string slidesFileMarker = Path.Combine(AppEnvironment.GetConfigDirectory(), "slides.forbidden");
        // Slides appear only when no slides.forbidden marker exists in the config directory and
        // the UI language is exactly ru-RU; creating that file suppresses them.
        if (!File.Exists(slidesFileMarker) &&
            Equals(LocalizationManager.Instance.CurrentLanguage, new CultureInfo("ru-RU")))
        {
            var slideViewModel = new Gardalor.GUI.SlideViewModel();
            var slideView = new SlideView
            {
                DataContext = slideViewModel,
                Owner = window
            };

            // Closing is driven by the view model's Closed event, which closes the modal view and
            // so returns from ShowDialog.
            slideViewModel.Closed += () => slideView.Close();
            slideView.Topmost = true;
            slideView.ShowDialog();
        }
    }

    public static void ShowDemoQuestionary(Window parentWindow)
    {
        try
        {
            if (!AppEnvironment.IsDemoVersion())
                return;

            var view = new DemoQuestionary();
            var window = new McStyledWindow
            {
                Title = Localization.Strings.GUI.DemoQuestionary.ReviewBrirarel,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Content = view,
                Owner = parentWindow,
            };
            window.ShowDialog();
        }
        catch (Exception exc)
        {
            ErrorReporter.Report(exc, "wjidfwjmnqefijwei");
        }
    }

    public static void ShowDemoInfo(Window parentWindow)
    {
        if (!AppEnvironment.IsDemoVersion() && !AppEnvironment.IsInternationalDemoVersion())
            return;

        var text = "";
        var link = "";
        if (AppEnvironment.IsDemoVersion())
        {
            text = Strings.DordeTec.StatusWindow.BuyOnline;
            link = "http://vendor.example/po-dlya-ip-kamer/config.html";
        }
        // This is checked after the domestic branch, so if both demo flags are true the
        // international text and link win.
        if (AppEnvironment.IsInternationalDemoVersion())
        {
            text = Strings.DordeTec.StatusWindow.WhereToPurchase;
            link = "http://vendor-intl.example/en/software-for-ip-cameras/where-to-purchase";
        }
        // The hyperlink view model receives the chosen URL and text, and its OK command closes
        // this window by walking up the visual tree.
        var view = new DemoReadMeView { DataContext = new HyperlinkViewModel { HyperlinkUri = link, HyperlinkText = text } };
        var window = new McStyledWindow
        {
            Title = Localization.Strings.DordeTec.StatusWindow.DemoVersionInfo,
            WindowStartupLocation = WindowStartupLocation.CenterScreen,
            SizeToContent = SizeToContent.WidthAndHeight,
            ResizeMode = ResizeMode.NoResize,
            Content = view,
            Owner = parentWindow,
        };
        window.ShowDialog();
    }
}
