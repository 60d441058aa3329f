/*
 * Stores metadata per source and reads it back by source or by media description through Try
 * methods. Results for a media description come back as a list. Access goes through a lock object
 * that AcquireLock hands out and ReleaseLock takes back.
 */
using CommonTools.NET;
using System.Collections.Generic;

namespace Gardalor.NewArchive
{
    internal interface IMetadataStore
    {
        void StoreMetadata(SourceKey source, MetadataValue metadata);

        bool TryGetMetadata(MediaDescription media, out MetadataValue metadata);
        bool TryGetMetadata(SourceKey source, out MetadataValue metadata);

        List<ArchiveResult> GetResults(MediaDescription media);

        MetadataLock AcquireLock();

        void ReleaseLock(MetadataLock metadataLock);
    }
}
