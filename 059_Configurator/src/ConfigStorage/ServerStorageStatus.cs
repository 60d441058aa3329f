using System.ComponentModel;

namespace Configurator.ConfigStorage
{
    /// <summary>
    /// Статус отношения сервера к хранилищу по принадлежности
    /// </summary>
    public enum ServerStorageStatus
    {
        /// <summary>
        /// Еще не устанавливалась связь между сервером
        /// и хранилищем
        /// </summary>
        [Description("ConfigStorage.States.Connect")]
        Connect,

        /// <summary>
        /// Сервер не входит в структуру хранилища
        /// </summary>
        [Description("ConfigStorage.States.Disconnect")]
        Disconnect,

        /// <summary>
        /// Сервер является подчиненным хранилища
        /// </summary>
        [Description("ConfigStorage.States.Main")]
        Main,

        /// <summary>
        /// Конфигурация сервера были обновлена 
        /// конфигурацией хранилища
        /// </summary>
        [Description("ConfigStorage.States.NeedUpdate")]
        NeedUpdate,
    }
}
