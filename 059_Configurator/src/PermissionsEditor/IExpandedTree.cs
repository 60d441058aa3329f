namespace Configurator.PermissionsEditor
{
    /// <summary>
    /// Both checks look only at root nodes. Right after ExpandAll(true), AreAllExpanded should be
    /// true. An empty tree may make both checks true at once.
    /// </summary>
    public interface IExpandedTree
    {
        /// <summary>
        /// Развернуть и свернуть все узлы
        /// </summary>
        /// <param name="isExpanded">Если true, то развернуть, свернуть в противном случае</param>
        void ExpandAll(bool isExpanded);

        /// <summary>
        /// Проверка на то, что все корневые узлы развернуты
        /// </summary>
        /// <returns>
        /// Если все узлы развернуты, то true, false - в противном случае
        /// </returns>
        bool AreAllExpanded();

        /// <summary>
        /// Проверка на то, что все корневые узлы свернуты
        /// </summary>
        /// <returns>
        /// Если все узлы свернуты, то true, false - в противном случае
        /// </returns>
        bool AreAllCollapsed();
    }
}
