using System;
using System.Collections.Generic;
using System.Threading.Tasks;

/// <summary>
/// Интерфейс, который предоставляет доступ к объекту синхронизации. 
/// </summary>
internal interface IRecordRepository : IDisposable {

    /// <summary>
    /// Вернуть количество типов объектов.
    /// </summary>
    /// <returns></returns>
    Task<int> CountItems();

    /// <summary>
    /// Получить типы объектов порциями.
    /// </summary>
    /// <param name="skip">Сколько объектов нужно пропустить.</param>
    /// <param name="take">Количество объектов для выборки.</param>
    /// <returns></returns>
    Task<IEnumerable<RecordItem>> GetRecordPage(int skip, int take);

    /// <summary>
    /// Вернуть тип объекта по идентификатору.
    /// </summary>
    /// <param name="objectTypeId"></param>
    /// <returns></returns>
    Task<Record> FindRecordByName(string objectTypeId);

    /// <summary>
    /// Добавить новый тип объекта.
    /// </summary>
    /// <param name="newObjectType"></param>
    /// <returns></returns>
    Task InsertRecord(Record newObjectType);

    /// <summary>
    /// Обновить тип объекта.
    /// </summary>
    /// <param name="objectType"></param>
    /// <returns></returns>
    Task UpdateRecord(Record objectType);

    /// <summary>
    /// Удалить тип объекта.
    /// </summary>
    /// <param name="objectTypeId"></param>
    /// <returns></returns>
    Task DeleteRecordById(Guid objectTypeId);

    /// <summary>
    /// Вернуть количество объектов.
    /// </summary>
    /// <returns></returns>
    Task<int> CountReferences();

    /// <summary>
    /// Получить объекты порциями.
    /// </summary>
    /// <param name="skip">Сколько объектов нужно пропустить.</param>
    /// <param name="take">Количество объектов для выборки.</param>
    /// <returns></returns>
    Task<IEnumerable<ReferenceItem>> GetReferencePage(int skip, int take);

    /// <summary>
    /// Вернуть объект по идентификатору.
    /// </summary>
    /// <param name="objectId"></param>
    /// <returns></returns>
    Task<Reference> FindReferenceByCode(string objectId);

    /// <summary>
    /// Вернуть объект по имени.
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    Task<Reference> FindReferenceByKey(string name);

    /// <summary>
    /// Добавить новый объект или заменить, если объект с таким идентификатором уже существует.
    /// </summary>
    /// <param name="newObject"></param>
    /// <returns></returns>
    Task SaveNewReference(Reference newObject);

    /// <summary>
    /// Обновить объект.
    /// </summary>
    /// <param name="newObject"></param>
    /// <returns></returns>
    Task SaveChangedReference(Reference newObject);

    /// <summary>
    /// Удалить объект.
    /// </summary>
    /// <param name="objectId"></param>
    /// <returns></returns>
    Task RemoveReferenceById(Guid objectId);
}
