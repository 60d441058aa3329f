/*
 * Display row holding an option name and its value, both set once in the constructor through
 * private setters that still raise change notification, so neither can change from outside
 * afterwards.
 */
using GUISDK.Helpers;

namespace Configurator.TabServers.OneServerInfo {
    internal class ServerInfoItemVm : BaseViewModel {
        public ServerInfoItemVm(string optionName, string optionValue) {
            OptionName = optionName;
            OptionValue = optionValue;
        }
        #region Properties

        public string OptionName {
            get { return NotifyPropertyGet(() => OptionName); }
            private set { NotifyPropertySet(() => OptionName, value); }
            }

        public string OptionValue {
            get { return NotifyPropertyGet(() => OptionValue); }
            private set { NotifyPropertySet(() => OptionValue, value); }
        }
        #endregion Properties
    }
}
