using System;
using System.ComponentModel;

namespace ExternalSystems.GuiCommon.TestConnection
{
    /// <summary>
    ///     Состояние соединения последней проверки соединения.
    /// </summary>
    [Flags]
    public enum ConnectionTestStatus
    {
        /// <summary>
        ///     По умолчанию, соединение не было проверено
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.NotTested")]
        NotTested = 0,

        /// <summary>
        ///     Статус проверки соединения - исполняется ли в данный момем проверка.
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.InProgress")]
        InProgress = 1,

        /// <summary>
        ///     Соединение проверено и доступно
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.TestSuccessful")]
        TestSuccessful = 2,

        /// <summary>
        ///     Неверный логин/пароль
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.HttpUnauthorized")]
        HttpUnauthorized = 3,

        /// <summary>
        ///     Соединение недоступно
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.NoConnection")]
        NoConnection = 4,

        /// <summary>
        ///     При проверке был достигнут Timeout соединения.
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.Timeout")]
        Timeout = 5,

        /// <summary>
        ///     Проверка соединения была прервана пользователем
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.Canceled")]
        Canceled = 6,

        /// <summary>
        ///     Неизвестная ошибка в процессе проверки соединения
        /// </summary>
        [Description("Plugins.Integration.Common.Settings.ConnectionTestStatus.UnknownError")]
        UnknownError = 7,
    }
}
