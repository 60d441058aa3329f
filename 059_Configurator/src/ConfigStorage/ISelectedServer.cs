using System.Windows.Controls;

namespace Configurator.ConfigStorage
{
    /// <summary>
    /// Содержит доступ к текущему выбранному серверу в секции
    /// Хранилище
    /// </summary>
    public interface ISelectedServer
    {
        /// <summary>
        /// Текущий выбранный сервер или null, если он не был выбран
        /// </summary>
        Gardalor.Config.SecServer GetSelectedServer();

        /// <summary>
        /// Returns the live item collection of a WPF items control, so changes to it show in the
        /// list.
        /// </summary>
        System.Windows.Controls.ItemCollection GetServers { get; }

        /// <summary>
        /// Установка значения доступности кнопки Добавить
        /// </summary>
        void SetAddingEnabled(bool isEnabled);
    }
}
