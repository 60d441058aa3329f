using System.Linq.Expressions;
using System.Windows.Controls;
using Gardalor.Config;
using GUISDK.Helpers;

namespace Configurator.TabServers.SystemSecurity
{
    /// <summary>
    /// Логика загрузки представления настроек системного уровня безопасности.
    /// </summary>
    internal partial class SystemSecuritySettings : UserControl
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        internal SystemSecuritySettings()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Модель представления настроек системного уровня безопасности.
    /// </summary>
    class SystemSecuritySettingsVm : BaseViewModel
    {
        private readonly CommonConfig _commonConfig;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="commonConfig">Конфигурация Сервера.</param>
        public SystemSecuritySettingsVm(CommonConfig commonConfig)
        {
            _commonConfig = commonConfig;
            // Starts the checkbox from the stored config so the screen opens on the current
            // setting; the setter's write-back stores the same value here.
            IsHttpConnectionsDeny = _commonConfig.OnlySecureConnectionsAllowedForInternalClients;
        }

        /// <summary>
        /// Отказано во всех не шифрованых подключениях для внутренних клиентов.
        /// </summary>
        public bool IsHttpConnectionsDeny
        {
            get
            {
                return NotifyPropertyGet(() => IsHttpConnectionsDeny);
            }
            set
            {
                NotifyPropertySet(() => IsHttpConnectionsDeny, value);
                // Writes to the config on every toggle, so the change applies at once with no
                // separate save step.
                _commonConfig.OnlySecureConnectionsAllowedForInternalClients = IsHttpConnectionsDeny;
            }
        }
    }
}
