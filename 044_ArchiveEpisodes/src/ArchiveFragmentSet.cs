using System;
using System.Collections.Generic;
using Gardalor.NewArchive;

/// <summary>
/// Специальный объект для хранения Pqi фрагментов видео для определённого сервера. 
/// </summary>
class ArchiveFragmentSet
{
    #region Private Fields

    /// <summary>
    /// Храним информацию об архиве.
    /// </summary>
    private ArchiveInfo archive;

    /// <summary>
    /// Храним фрагменты архива.
    /// </summary>
    private List<RecordFragment> fragments;

    /// <summary>
    /// Значение, переданное в конструктор как признак результата первого запроса.
    /// </summary>
    private bool isSuccess;
    #endregion

    #region Properties

    /// <summary>
    /// Свойство для доступа к архиву.
    /// </summary>
    public ArchiveInfo Archive
    {
        get => archive;
        private set => archive = value;
    }

    /// <summary>
    /// Свойство для доступа к фрагментам архива.
    /// </summary>
    public List<RecordFragment> Fragments
    {
        get => fragments;
        private set => fragments = value; 
    }

    /// <summary>
    /// Указывает, был ли успешным первый запрос за фрагментами видео архива к серверу или нет.
    /// </summary>
    public bool IsSuccess
    {
        get => isSuccess;
        private set => isSuccess = value;
    }

    #endregion

    /// <summary>
    /// Конструктор класса.
    /// </summary>
    /// <param name="archiveInfo">Объект, содержащий грубую информацию о данном архиве.</param>
    /// <param name="archiveFragments">Фрагменты данного видеоархива.</param>
    /// <param name="success">Указывает, был ли первый запрос за грубыми фрагментами на архив успешным или нет.</param>
    public ArchiveFragmentSet
        (ArchiveInfo archiveInfo, List<RecordFragment> archiveFragments, bool success)
    {
        // Both arguments are required. GetFragments reads Archive from every set when it matches
        // results to archives.
        if (archiveInfo == null)
        {
            throw new ArgumentNullException("archiveInfo");
        }

        if (archiveFragments == null)
        {
            throw new ArgumentNullException("achiveFragments");
        }
        Archive = archiveInfo;
        // The list is stored by reference, not copied, so later changes by the caller are seen
        // through Fragments.
        Fragments = archiveFragments; 
        // The value is stored exactly as passed. GetArchiveFragments passes its failed variable,
        // and placeholders pass true.
        IsSuccess = success; 
    }
}
