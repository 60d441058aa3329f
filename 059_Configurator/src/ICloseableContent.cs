namespace Configurator
{
    /// <summary>
    /// Этот интерфейс говорит о том, что окно, которое его реализует
    /// предоставляет выбор закрытия одной вкладки путем удаления 
    /// из пары заголовок вкладки - ее содержимое.
    /// Предусматривает закрытие экземпляра содержимого при надобности.
    /// </summary>
    public interface ICloseableContent
    {
        /// <summary>
        /// When false, the window keeps this tab open and does not remove its header and content
        /// pair.
        /// </summary>
        bool CanBeClosed { get;}
    }
}
