namespace Configurator.PermissionsEditor.Masters
{
    /// <summary>
    /// Определяет состояние ошибки имени группы
    /// </summary>
    public enum ErrorState
    {
        /// <summary>
        /// Имя пустое
        /// </summary>
        EmptyName,

        /// <summary>
        /// Имя уже существует
        /// </summary>
        NameAlreadyExist,

        /// <summary>
        /// Ошибки не обнаружено
        /// </summary>
        None
    }
}
