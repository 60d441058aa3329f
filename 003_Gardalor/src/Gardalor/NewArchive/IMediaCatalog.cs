/*
 * Counts channels, gives channel info per media, and reports whether media is archived.
 */
namespace Gardalor.NewArchive
{
    internal interface IMediaCatalog
    {
        int GetChannelCount();

        ChannelInfo GetChannelInfo(MediaDescription media);

        bool IsMediaArchived(MediaDescription media);
    }
}
