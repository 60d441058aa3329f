using System;
using System.IO;
using System.Windows;
using Gardalor;
using Gardalor.ClientServer;
using GUISDK.Controls;
using Localization.Strings.Configurator;
using Microsoft.Win32;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// Starts the licence install wizard for a server: a window that shows the wizard's steps
    /// (LicenseInstaller) until the user closes its last step.
    /// </summary>
    internal static class LicenseInstallerConstructor
    {
        public static LicenseInstallResults CreateAndStart(ServerUrls serverUrls, AuthInfo authInfo, NetworkProtocol networkProtocol)
        {
            var result = LicenseInstallResults.Canceled;
            var view = new LicenseInstallerTemplateView();
            var window = new McStyledWindow
            {
                Title = LicenseInstallWindow.Title,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Content = view
            };
            var installer = Create(serverUrls, authInfo);
            installer.TaskLaunched += step => view.DataContext = step;
            installer.Finished += licenseInstallResult =>
            {
                result = licenseInstallResult;
                window.Close();
            };
            window.Loaded += (sender, args) => installer.Start();
            window.ShowDialog();
            return result;
        }

        /// <summary>The wizard's steps for the server, with the server's licensing data and the activation service.</summary>
        private static LicenseInstaller Create(ServerUrls serverUrls, AuthInfo authInfo)
        {
            ServerLicensingDisabledFeatures licensingDisabledFeatures = null;
            try
            {
                licensingDisabledFeatures = new ServerLicensingDisabledFeaturesRequest(serverUrls, authInfo).Do() as ServerLicensingDisabledFeatures;
            }
            catch (Exception e)
            {
                Logger.LogError(e, "The server's licensing data could not be read");
            }
            return new LicenseInstaller(serverUrls.ToString(), new ServerLicenseKeysInfoProvider(serverUrls, authInfo),
                new ActivationServiceProvider(ActivationServiceProvider.ServiceUrl), licensingDisabledFeatures, SaveC2V);
        }

        private static string SaveC2V(Guid activationCode, byte[] c2VBytes)
        {
            var dialog = new SaveFileDialog
            {
                FileName = string.Format("{0:D}.{1}", activationCode, "McKeyRequest"),
                Filter = LicenseInstallWindow.C2VDialogFilter + "|*.McKeyRequest"
            };
            if (dialog.ShowDialog() != true)
            {
                return null;
            }
            File.WriteAllBytes(dialog.FileName, c2VBytes);
            return dialog.FileName;
        }
    }
}
