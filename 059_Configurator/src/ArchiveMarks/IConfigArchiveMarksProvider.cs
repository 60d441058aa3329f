using Gardalor.Archiving;
using Gardalor.Serialization;

namespace Configurator.ArchiveMarks
{
    /// <summary>
    /// Предоставляет доступ к категориям меток архива
    /// </summary>
    interface IConfigArchiveMarksProvider
    {
        /// <summary>
        /// The setter swaps the whole category list rather than editing items in place.
        /// </summary>
        SerializableList<ArchiveMarkCategory> ArchiveMarkCategories { get; set; }
    }
}
