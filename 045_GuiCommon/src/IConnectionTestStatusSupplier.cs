using System.Threading;
using System.Threading.Tasks;
using ExternalSystems.GuiCommon.TestConnection;

/// <summary>
///     Интерфейс, отвечающий за проверку состояния соединения.
/// </summary>
public interface IConnectionTestStatusSupplier
{
    /// <summary>
    ///     Асинхронная проверка состояния соединения. Категории ошибок: <see cref="ConnectionTestStatus" />
    /// </summary>
    /// <param name="cancellationToken">Токен отмены проверки состояния соединения.</param>
    Task TestConnectionStatusAsync(CancellationToken cancellationToken);
}
