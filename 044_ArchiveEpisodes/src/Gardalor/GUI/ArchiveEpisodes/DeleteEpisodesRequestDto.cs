using System;
using System.Collections.Generic;

namespace Gardalor.GUI.ArchiveEpisodes
{
    /// <summary>
    /// Объект запроса (тело) для удаления архивных эпизодов.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class DeleteEpisodesRequestDto
    {
        /// <summary>
        /// Идентификаторы архивных эпизодов.
        /// </summary>
        public List<long> Ids { get; set; }
    }
}
