namespace MiteNo
{
    /// <summary>
    /// Модель представления для <see cref="LogMessageSubtypeSlimInfo"/>
    /// </summary>
    internal class LogMessageSubTypeViewModel
    {
        /// <summary>
        /// The view model only holds this reference and never copies or changes the subtype
        /// information it points to.
        /// </summary>
        private LogMessageSubtypeSlimInfo _info;

        /// <summary>
        /// Ссылка на информацию о типе события
        /// </summary>
        public LogMessageSubtypeSlimInfo Info
        {
            get => _info;
            set => _info = value;
        }

        /// <summary>
        /// Выбран ли тип события
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
