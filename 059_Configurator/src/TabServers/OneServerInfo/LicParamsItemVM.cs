/*
 * Holds one row of licence parameters for display: an option's name, its allowed value, the total
 * used on the key and the amount used by the current server, all kept as strings. The constructor
 * fills these once and derives two flags from them: whether licences are over the limit and
 * whether a help button is needed. Properties go through the base class's notify-get and
 * notify-set helpers.
 */
using System;
using GUISDK;
using GUISDK.Helpers;

namespace Configurator.TabServers.OneServerInfo
{
    class LicParamsItemVm : BaseViewModel
    {
        public LicParamsItemVm(string optionName, string optionValue, string totalUsedOnKey, string usedByCurrentServer, string helpText = null)
        {
            OptionName = optionName;
            OptionValue = optionValue;
            UsedByCurrentServer = usedByCurrentServer;
            TotalUsedOnKey = totalUsedOnKey;

            // This check only runs when the current server's usage is given; otherwise
            // IsCountLicensesExceeded keeps its default false. Each string is parsed with
            // Convert.ToInt32, so non-numeric text throws FormatException. Example: used 3 with
            // value 2 gives true; used 1, total 5, value 4 gives true; used 1, total 2, value 4
            // gives false. Setting the properties later does not recompute the flag.
            if (!String.IsNullOrEmpty(UsedByCurrentServer))
            {
                IsCountLicensesExceeded = Convert.ToInt32(UsedByCurrentServer) > Convert.ToInt32(OptionValue) ||
                                          Convert.ToInt32(TotalUsedOnKey) > Convert.ToInt32(OptionValue);
            }

            // The help button is shown only for non-empty help text; otherwise HelpText stays
            // unset.
            if (!String.IsNullOrEmpty(helpText))
            {
                IsNeedHelpButton = true;
                HelpText = helpText;
            }
        }

        /// <summary>
        /// Turns each count into its string form and reuses the string constructor. An int's string
        /// is never empty, so the exceeded check always runs on this path.
        /// </summary>
        public LicParamsItemVm(string optionName, int optionValue, int totalUsedOnKey, int usedByCurrentServer, string helpText = null)
            : this(optionName, optionValue.ToString(), totalUsedOnKey.ToString(), usedByCurrentServer.ToString(), helpText)
        {
        }

        public string OptionName
        {
            get { return NotifyPropertyGet(() => OptionName); }
            private set { NotifyPropertySet(() => OptionName, value); }
        }

        /// <summary>
        /// Форматированная строка
        /// </summary>
        public string UsedByCurrentServer
        {
            get { return NotifyPropertyGet(() => UsedByCurrentServer); }
            set { NotifyPropertySet(() => UsedByCurrentServer, value); }
        }


        public string OptionValue
        {
            get { return NotifyPropertyGet(() => OptionValue); }
            set { NotifyPropertySet(() => OptionValue, value); }
        }

        /// <summary>
        /// Форматированная строка
        /// </summary>
        public string TotalUsedOnKey
        {
            get { return NotifyPropertyGet(() => TotalUsedOnKey); }
            set { NotifyPropertySet(() => TotalUsedOnKey, value); }
        }

        public bool IsCountLicensesExceeded
        {
            get { return NotifyPropertyGet(() => IsCountLicensesExceeded); }
            set { NotifyPropertySet(() => IsCountLicensesExceeded, value); }
        }

        public bool IsNeedHelpButton
        {
            get { return NotifyPropertyGet(() => IsNeedHelpButton); }
            set { NotifyPropertySet(() => IsNeedHelpButton, value); }
        }

        public string HelpText
        {
            get { return NotifyPropertyGet(() => HelpText); }
            set { NotifyPropertySet(() => HelpText, value); }
        }
    }
}
