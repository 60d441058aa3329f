using System;
using System.Collections.Generic;
using System.ServiceModel;

using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ClientServer.Videowall;
using Gardalor.Musical;
using Gardalor.Server;

using ConfigStorage.Common;

/// <summary>
/// Интерфейс для чтения конфигурации с сервера.
/// Также выставляет методы для получения информации о прикрепленных к серверу системах.
/// </summary>
internal interface IConfigProvider
{
    /// <summary>
    /// Получить конфигурацию
    /// </summary>
    CommonConfig GetConfig();

    /// <summary>
    /// Получить информацию о подключениях к серверу + время создания и сохранения 
    /// </summary>
    TimedServersConnectionsInfo GetTimedServersConnectionsInfo();

    /// <summary>
    /// Получить информацию о состоянии хранилища конфигурации
    /// </summary>
    StorageStatus GetStorageStatus();

    /// <summary>
    /// Получить данные сервера для его прикрепления
    /// </summary>
    [FaultContract(typeof(ServerFaultException))]
    byte[] GetServerData(Guid serverId);

    /// <summary>
    /// Отобрать перечень id сопряженных серверов со списка серверов "allServerIds"
    /// </summary>
    [FaultContract(typeof(ServerFaultException))]
    List<Guid> FilterServerIds(List<Guid> allServerIds);

    /// <summary>
    /// Вернуть информацию необходимую для прикрепления
    /// </summary>
    /// <returns>
    /// Конфигурационная информация
    /// </returns>
    CommonConfigInfo GetCommonConfigInfo();

    /// <summary>
    /// Вернуть конфигурацию ВидеоСтены
    /// </summary>
    /// <returns>
    /// Конфигурация ВидеоСтены
    /// </returns>
    VideowallConfig GetVideowallConfig();

    /// <summary>
    /// Вернуть информацию о состоянии прикрепления серверов
    /// </summary>
    [FaultContract(typeof(ServerFaultException))]
    ServerAttachmentStatus GetServerAttachmentStatus(Guid serverId);

    /// <summary>
    /// Вернуть время создания и сохранения конфигурации сервера. Используется для синхронизации конфигурации серверов.
    /// </summary>
    [FaultContractAttribute(typeof(ServerFaultException))]
    DateTimeLabel GetDateTimeLabel();

    /// <summary>
    /// Returns the information about the system's remote clients. It declares no fault contract, so
    /// a failure here reaches the client as an untyped fault, unlike the typed faults of the
    /// neighbouring operations.
    /// </summary>
    SystemRemoteClientsInfo GetRemoteClientsInfo();

    /// <summary>
    /// Вернуть сериализованную в виде последовательности байт информацию о прикреплении серверов 
    /// </summary>
    [FaultContractAttribute(typeof(ServerFaultException))]
    byte[] GetRawConfigData();

    /// <summary>
    /// Вернуть конфигурацию системы
    /// </summary>
    /// <param name="authInfo">Информация аутентификации пользователя, обратившегося к методу</param>
    /// <returns>Конфигурация системы</returns>
    [FaultContract(typeof(AuthFaultException))]
    CommonConfig GetConfigForConfigure(AuthInfo authInfo);
}
