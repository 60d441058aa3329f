/*
 * Declares access to archive mark categories: a serializable list, plus add, remove by Guid and
 * find by Guid.
 */
using System;
using Gardalor.Archiving;
using Gardalor.Serialization;

namespace Configurator.TabServers.ArchiveMarks
{
	internal interface IConfigArchiveMarksProvider
	{
		SerializableList<ArchiveMarkCategory> ArchiveMarkCategories { get; }

		void AddArchiveMark(ArchiveMarkCategory mark);

		void RemoveArchiveMark(Guid archiveMarkCategoryId);

		ArchiveMarkCategory FindArchiveMark(Guid archiveMarkCategoryId);
	}
}
