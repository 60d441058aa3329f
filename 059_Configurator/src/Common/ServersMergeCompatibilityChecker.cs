/*
 * Decides whether two servers may be merged into one system by comparing their licenses, throwing
 * ConfigProviderException with a localized message when they may not. Editions are derived from
 * each server's license parameters and must match, or both be Enterprise or Professional. The
 * license parameters themselves must then be compatible. When they are not, the error either names
 * a product edition mismatch or lists every feature whose disabled state differs between the two
 * servers. Returning normally means the servers are compatible.
 */
using System.Text;
using Gardalor.ClientServer;
using Gardalor.Config;
using Localization;

namespace Configurator.Common
{
    internal class ServersMergeCompatibilityChecker
    {
        public static void CheckServersCompatibility(ServerInfo firstServerInfo, ServerInfo secondServerInfo)
        {
            CheckProductEditionCompatibility(firstServerInfo, secondServerInfo);
        }

        private static void CheckProductEditionCompatibility(ServerInfo firstServerInfo, ServerInfo secondServerInfo)
        {
            // firstLicenseType is derived from secondServerInfo and secondLicenseType from
            // firstServerInfo; IsEditionsCompatible gives the same answer either way round.
            SystemEditions firstLicenseType = LicenseCheckHelper.DetermineSystemEdition(secondServerInfo.LicenseParameters);
            SystemEditions secondLicenseType = LicenseCheckHelper.DetermineSystemEdition(firstServerInfo.LicenseParameters);

            // The message receives the two edition values in the order of the variables above.
            if (!IsEditionsCompatible(secondLicenseType, firstLicenseType))
                throw new ConfigProviderException(string.Format(Localization.Strings.Configurator.ConfigStorage.DontMatchesLicenseTypes, firstLicenseType, secondLicenseType));

            CheckLicensesCompatibility(firstServerInfo.LicenseParameters, secondServerInfo.LicenseParameters);
        }

        private static bool IsEditionsCompatible(SystemEditions firstLicenseType, SystemEditions secondLicenseType)
        {
            // Example: Enterprise with Professional passes the second rule, while Professional
            // with any different edition outside that pair fails.
            if (firstLicenseType == secondLicenseType)
                return true;

            bool isFirstLicenseTypeNotWeb = (firstLicenseType == SystemEditions.Enterprise ||
                                             firstLicenseType == SystemEditions.Professional);

            bool isSecondLicenseTypeNotWeb = (secondLicenseType == SystemEditions.Enterprise ||
                                              secondLicenseType == SystemEditions.Professional);

            if (isFirstLicenseTypeNotWeb && isSecondLicenseTypeNotWeb)
                return true;

            return false;
        }

        private static void CheckLicensesCompatibility(LicParams firstLicParams, LicParams secondLicParams)
        {
            // Compatible parameters end the check; every other path below throws.
            if (firstLicParams.AreLicParamsCompatible(secondLicParams))
                return;

            // A product edition difference gets its own error instead of the feature list.
            if (firstLicParams.ProductEdition != secondLicParams.ProductEdition)
                throw new ConfigProviderException(Localization.Strings.Configurator.ConfigStorage.DifferentProductTypesError);

            var firstLicParamsDisabledFeatures = firstLicParams.GetDisabledFeaturesInfo();
            var secondLicParamsDisabledFeatures = secondLicParams.GetDisabledFeaturesInfo();


            // The message starts with a general error line and a blank line, then gains one line
            // per feature whose flag differs. For example, videowall disabled on only one server
            // adds the videowall line.
            var strBuilder = new StringBuilder();
            strBuilder.AppendLine(Localization.Strings.Configurator.ConfigStorage.DifferentLicenseParamsError);
            strBuilder.AppendLine();


            // Each call passes the first server's flag before the second's; only inequality is
            // tested, so the order does not change the result.
            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.VideowallDisabled,
                                      secondLicParamsDisabledFeatures.VideowallDisabled, 
                                      Localization.Strings.Configurator.LicParamsViewer.Videowall, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.ActionsDispatcherEnabled, 
                                      secondLicParamsDisabledFeatures.ActionsDispatcherEnabled, 
                                      Localization.Strings.Configurator.LicParamsViewer.Messenger, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.DuplicateArchiveDisabled,
                                      secondLicParamsDisabledFeatures.DuplicateArchiveDisabled,
                                      Localization.Strings.Configurator.LicParamsViewer.DuplicateArchive, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.ArchiveThinningHddDays,
                                      secondLicParamsDisabledFeatures.ArchiveThinningHddDays, 
                                      Localization.Strings.Configurator.LicParamsViewer.ArchiveThinning, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.MonitoringDisabled, 
                                      secondLicParamsDisabledFeatures.MonitoringDisabled, 
                                      Localization.Strings.Configurator.LicParamsViewer.Monitoring, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.ActiveDirectoryDisabled, 
                                      secondLicParamsDisabledFeatures.ActiveDirectoryDisabled, 
                                      Localization.Strings.Configurator.LicParamsViewer.ActiveDirectory, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.PriorityPtzDisabled, 
                                      secondLicParamsDisabledFeatures.PriorityPtzDisabled, 
                                      Localization.Strings.Configurator.LicParamsViewer.PriorityPtz, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.IgnoreAlarmDuringPlanDisabled, 
                                      secondLicParamsDisabledFeatures.IgnoreAlarmDuringPlanDisabled,
                                      Localization.Strings.Configurator.LicParamsViewer.AlarmOnPlans, strBuilder);


            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.IsRestConfigurationDisabled,
                                      secondLicParamsDisabledFeatures.IsRestConfigurationDisabled,
                                      Localization.Strings.Configurator.LicParamsViewer.RestConfiguration, strBuilder);
            
            // Archive episodes is listed on its own and also feeds the combined junior admin flag
            // below, so a difference in it can add two lines.
            AppendFeatureStringIfNeed(firstLicParamsDisabledFeatures.IsArchiveEpisodesDisabled,
                                      secondLicParamsDisabledFeatures.IsArchiveEpisodesDisabled,
                                      Localization.Strings.Configurator.ArchiveEpisodes.ArchiveEpisodesTitle, strBuilder);

            // True only when all four flags are set on the first server. It is compared with the
            // same combination on the second server to decide the junior admin line.
            bool isProAdmindisabled = firstLicParamsDisabledFeatures.IsAdvancedPtzDisabled &&
                                                firstLicParamsDisabledFeatures.IsArchiveEpisodesDisabled &&
                                                firstLicParamsDisabledFeatures.IsEventsAndEpisodesTabDisabled &&
                                                firstLicParamsDisabledFeatures.IsSignalizationDeetailsEnabled;


            bool isOtherProAdminDisabled = secondLicParamsDisabledFeatures.IsAdvancedPtzDisabled &&
                                                     secondLicParamsDisabledFeatures.IsArchiveEpisodesDisabled &&
                                                     secondLicParamsDisabledFeatures.IsEventsAndEpisodesTabDisabled &&
                                                     secondLicParamsDisabledFeatures.IsSignalizationDeetailsEnabled;


            AppendFeatureStringIfNeed(isProAdmindisabled, isOtherProAdminDisabled,
                                      Localization.Strings.Configurator.LicParamsViewer.JuniorAdmin, strBuilder);

            // Thrown even if no feature line was added, because the parameters were already found
            // incompatible.
            throw new ConfigProviderException(strBuilder.ToString());
        }

        private static void AppendFeatureStringIfNeed(bool firstFeatureDisabled, bool secondFeatureDisabled, string localizedString, StringBuilder strBuilder)
        {
            // Equal flags mean no difference, so nothing is appended.
            if (firstFeatureDisabled == secondFeatureDisabled)
                return;

            strBuilder.AppendLine(localizedString);
        }
    }
}
