using Gardalor.Config;

namespace Configurator
{
    /// <summary>
    /// Является ли функция панели управления включенной
    /// </summary>
    internal delegate bool FunctionEnabledDelegate(SecChannel channel);

    /// <summary>
    /// Является делегатом, который проверяет максимальный рассчетный
    /// предел включенных функций в системе.
    /// </summary>
    /// <param name="param">Параметры, которые значат из какой
    /// комбинации выбранных функций получить максимальный рассчетный
    /// параметр</param>
    /// <returns>
    /// Максимальный рассчетный предел включенных функций с учетом
    /// параметров функции</returns>
    internal delegate int FunctionEnabledCountDelegate(LicParams param);
}
