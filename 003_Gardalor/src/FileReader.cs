/*
 * Reads archive records from a stream, checking each title against its start offset and fixed size
 * before using it. Record data that refers to a segment is read again from the archive that holds
 * the segment. File links are looked up once and cached. Public members check the disposed flag
 * under syncRoot.
 */
using System;
using System.Collections.Generic;
using Gardalor.NewArchive;

internal class FileReader
	:
		ArchiveReaderBase
{
	public FileReader(ArchiveReader2 stream, ArchiveFile header, IFileLinkLoader linkLoader,
		IStreamProvider lockProvider, IFileLinkStore linkStore,
		Dictionary<Guid, ArchiveEntry> cachedEntries)
		:
		base(linkStore, cachedEntries)
	{
		this.stream = stream;
		this.header = header;
		this.linkLoader = linkLoader;
		this.lockProvider = lockProvider;
	}

	public override ArchiveFile Header {
		get {
			lock (syncRoot) {
				if (disposed) {
					throw new ObjectDisposedException("FileReader");
				}
				return header;
			}
		}
	}

	public override FileLinks GetFileLinks() {
		lock (syncRoot) {
			if (disposed) {
				throw new ObjectDisposedException("FileReader");
			}
			if (fileLinks != null) {
				return fileLinks;
			}
			nint headBlockStart = header.FirstHeaderStartOffset;
			FileLinks storedLinks = linkStore.GetFileLinks(headBlockStart);
			// Stored links for the first header offset are used first, then the loader's result.
			// An empty set means callers never get null. The result is cached, so later calls skip
			// both lookups.
			fileLinks = storedLinks
				?? linkLoader.LoadFileLinks(header)
				?? new FileLinks(Array.Empty<DbId>(), Array.Empty<ExtentLink>())
			;
			return fileLinks;
		}
	}
	protected override ArchiveTitle ReadStructTitle(long startOffset) {
		ArchiveTitle head = new ArchiveTitle(startOffset);
		
		byte[] buff;
		// Seek and read share the stream position, so both happen inside the provider's lock.
		using (lockProvider.Lock()) {

			stream.Position = startOffset;
			buff = stream.Read(ArchiveTitle.Size);
			
		}
		head.Fill(buff, 0);

		// A title whose recorded position or size differs from what was expected is rejected,
		// which catches reads at a wrong offset.
		if (head.PositionInFile != startOffset
			|| head.TitleSize != ArchiveTitle.Size) {
			throw new ArchiveInternalException("The title of data did not pass validation");
		}
		return head;
		
	}
	protected override TitledEntry ReadRecordData(long startOffset) {
		ArchiveTitle head = new ArchiveTitle(startOffset);

		byte[] data;
		EventData dataItem;
		FileMetadata packageItem;

		using (lockProvider.Lock()) {

			stream.Position = startOffset;
			byte[] buff = stream.Read(ArchiveTitle.Size);

			head.Fill(buff, 0);

			if (head.PositionInFile != startOffset
				|| head.TitleSize != ArchiveTitle.Size) {
				throw new ArchiveInternalException("The title of data did not pass validation");
			}

			// Data starts right after the title: a title at 100 with size 32 puts the data at 132.
			stream.Position = head.PositionInFile + head.TitleSize;
			data = stream.Read(head.DataSize);

		}
		dataItem = EventData.Fill(data);
		// For segment references, the title bytes at the segment's block offset are skipped, and
		// only DataSize minus the title size is read.
		if (SegmentInfo.IsSegmentReference(dataItem.SourceFile)) {
			SegmentInfo segment;
			IndexSerializer.Fill(dataItem.SourceFile.Buffer, dataItem.SourceFile.Offset, out segment);
			ArchiveReader2 file =
				archives[segment.Item.ArchiveId].Reader.Open((ArchiveItem)segment.Item);
			try {
				file.Position = segment.BlockOffset + ArchiveTitle.Size;
				data = file.Read((int) segment.DataSize - ArchiveTitle.Size);
			} finally {
				if (file != null) {
					file.Dispose();
				}
			}

			// The first item is disposed before the segment data replaces it.
			dataItem.Dispose();
			dataItem = EventData.Fill(data);
		}
		dataItem.ContentType = EntryKinds.Instance.MetadataRecord.Description.VideoContentType;
		// Timestamps and the object UID come from the title, not the data, so they are copied onto
		// the result.
		dataItem.Metadata.UpdatedAt = head.UpdatedAt;
		dataItem.Metadata.SourceFirstChangedAt = head.SourceFirstChangedAt;
		packageItem = new FileMetadata(dataItem) {
			ObjectUID = head.ObjectUID
		};
		return new TitledEntry(){
			Title = head,
			Entry = packageItem
		};
	}
	public override void Dispose() {
		lock (syncRoot) {
			if (disposed) {
				return;
			}
			// The cached links are cleared and the stream disposed before the base class releases
			// its own state.
			fileLinks = null;
			linkLoader = null;
			stream.Dispose();
			base.Dispose();
		}
	}
}
