using System.ComponentModel;

namespace Configurator.ConfigStorage
{
    /// <summary>
    /// Статус отношения сервера к хранилищу по включению
    /// или выключению
    /// </summary>
    public enum ServerOnOffStatus
    {
        /// <summary>
        /// Еще не устанавливалась связь между сервером
        /// и хранилищем
        /// </summary>
        [Description("ConfigStorage.States.Connect")]
        Connect,

        /// <summary>
        /// Связь разорвана
        /// </summary>
        [Description("ConfigStorage.States.Disconnect2")]
        Disconnect,

        /// <summary>
        /// Конфигурация сервера не обнаружена хранилищем
        /// </summary>
        [Description("ConfigStorage.States.IncorrectConfig")]
        IncorrectConfig,

        /// <summary>
        /// Опознан выключенный сервер, но неверно хранимая
        /// лицензия в БД
        /// </summary>
        [Description("ConfigStorage.States.LicenceError")]
        LicenceError,

        /// <summary>
        /// Опознан выключенный сервер, но хэш-инфо пустое
        /// </summary>
        [Description("ConfigStorage.States.ArchiveFilesCorrupted")]
        ArchiveFilesCorrupted,
    }
}
