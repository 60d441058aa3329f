/*
 * Names the progress stages of multi-server operations by mapping them to localized ConfigStorage
 * texts. The parameterized stages are formatted with server names, ports or addresses. The public
 * fields are static and not readonly. They capture their texts once, when the class is first used.
 * The methods read ConfigStorage on every call.
 */
using Localization.Strings.Configurator;

namespace Configurator.Common
{
	using ConfigStorage = Localization.Strings.Configurator.ConfigStorage;

    /// <summary>
    /// Строки для операций с несколькими серверами.
    /// </summary>
    static class MultiServersOperationsStrings
    {
        public static string CheckIntegrity = ConfigStorage.Text1;
        public static string StartSystemRecovery = ConfigStorage.Text2;
        public static string DetachingServer = ConfigStorage.Text3;
        public static string PlanSaving = ConfigStorage.Text4;
        public static string SaveConfig = ConfigStorage.Text5;
        public static string GetSystemIntegrityInfo = ConfigStorage.Text6;
        public static string PrepareServerForBeStorage = ConfigStorage.Text7;
        public static string StartRelocateStorageServer = ConfigStorage.Text8;
        public static string GetAuthData = ConfigStorage.Text16;

        /// <summary>
        /// Переводится.
        /// </summary>
        public static string RelocatingStorageServer(string serverName)
        {
            // The server name fills placeholder {0} of the template.
            return string.Format(ConfigStorage.Text9, serverName);
        }

        /// <summary>
        /// Переводится.
        /// </summary>
        public static string PreparingNewStorageServerForWork(string serverName)
        {
            return string.Format(ConfigStorage.Text10, serverName);
        }

        /// <summary>
        /// Переводится.
        /// </summary>
        public static string SetServerPort(string serverName, int changedPort)
        {
            // The port is {0} and the server name is {1}, the reverse of the parameter order. For
            // example, SetServerPort("S1", 8080) formats 8080 into {0}.
            return string.Format(ConfigStorage.Text11, changedPort, serverName);
        }

        /// <summary>
        /// Переводится.
        /// </summary>
        /// <param name="newIp">Для отчетности в лог.</param>
        public static string SetServerIp(string serverName, string newIp)
        {
            // The address is {0} and the server name is {1}, again the reverse of the parameter
            // order.
            return string.Format(ConfigStorage.Text12, newIp, serverName);
        }

        /// <summary>
        /// Для сообщения об отправки конфига и настройки сервера раздела.
        /// </summary>
        public static string AttachingSystem(string addedServerName)
        {
            return string.Format(ConfigStorage.Text13, addedServerName);
        }

        /// <summary>
        /// Для сообщения о получении информации.
        /// </summary>
        public static string GetSystemInfoByServer(string addedServerName)
        {
            return string.Format(ConfigStorage.Text14, addedServerName);
        }

        /// <summary>
        /// Although this field is declared after the methods, it is initialized together with the
        /// other static fields.
        /// </summary>
        public static string SendStorageInfoToCurrentServer = ConfigStorage.Text15;
    }
}
