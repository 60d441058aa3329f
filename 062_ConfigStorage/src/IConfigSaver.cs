using System;
using System.ServiceModel;

using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.ClientServer.Videowall;
using Gardalor.Server;

/// <summary>
/// Интерфейс для обновления конфигурации на сервере.
/// Выставляет методы прикрепления и открепления серверов и пользователей
/// </summary>
internal interface IConfigSaver
{
    /// <summary>
    /// Сохранить лицензию
    /// </summary>
    [FaultContract(typeof(AuthFaultException))]
    void SaveServerLicense(LicParams param, Guid serverId);

    /// <summary>
    /// Прикрепить систему и сохранить конфигурацию на сервере
    /// </summary>
    [FaultContract(typeof(AuthFaultException))]
    void AttachSystemAndSaveConfig(CommonConfig attachableConfig, AuthInfo authInfo);

    /// <summary>
    /// Открепить сервер
    /// </summary>
    void ClearServerLicense(Guid serverId);

    /// <summary>
    /// Открепить систему
    /// </summary>
    void ReloadConfig();

    /// <summary>
    /// Установить "правильное" время модификации и создания конфигурации основного сервера: attachableServerId = id друга
    /// вызывается не закрепленным компом. обновляет время создания и модификации конфигурации (ex SetServerModificationTimeIfMaster)
    /// </summary>
    [FaultContractAttribute(typeof(ServerFaultException))]
    void SetServerModificationTime(Guid attachableServerId);

    /// <summary>
    /// Установить локальное имя сервера и сохранить конфигурацию на сервере
    /// </summary>
    [FaultContractAttribute(typeof(AuthFaultException))]
    void SetServerAddress(Guid serverId, string localName);

    /// <summary>
    /// Открепить сервер и сохранить конфигурацию на сервере
    /// </summary>
    void SetServerPort(Guid serverId, int port);

    /// <summary>
    /// Вручную задать новую конфигурацию на сервере
    /// </summary>
    [FaultContractAttribute(typeof(AuthFaultException))]
    void SaveConfig(CommonConfig newConfig);

    /// <summary>
    /// Послать конфигурационную информацию другу для последующего прикрепления: attachableServerId = id друга
    /// </summary>
    [FaultContractAttribute(typeof(ServerFaultException))]
    void SaveServerData(byte[] configInfo, Guid attachableServerId);

    /// <summary>
    /// Сохраняет конфигурацию ВидеоСтены
    /// </summary>
    /// <param name="videowallConfig">Конфигурация ВидеоСтены</param>
    [FaultContract(typeof(AuthFaultException))]
    void SaveVideowallConfig(VideowallConfig videowallConfig);

    /// <summary>
    /// Открепить клиента
    /// </summary>
    /// <param name="login">Логин пользователя</param>
    /// <param name="computerId">id рабочей станции</param>
    [FaultContractAttribute(typeof(ServerFaultException))]
    void SetServerDescription(string login, Guid computerId);

    /// <summary>
    /// Устанавливает информацию аутентификации для системного пользователя
    /// </summary>
    /// <param name="systemUserAuthInfo">Информация аутентификации системного пользователя</param>
    /// <param name="password">Пароль системного пользователя</param>
    [FaultContract(typeof(AuthFaultException))]
    void ConnectSystem(AuthInfo systemUserAuthInfo, string password);
}
