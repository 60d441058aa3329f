#region Using Directives

using System.Net.Http;

#endregion

/// <summary>
///     Интерфейс Http запрос
/// </summary>
public interface IRequestProcessor
{
    /// <summary>
    ///     Отправить запрос
    /// </summary>
    System.Threading.Tasks.Task ProcessRequestAsync();
}
