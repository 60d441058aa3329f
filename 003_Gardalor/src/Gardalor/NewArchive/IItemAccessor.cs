/*
 * Returns item entries, either without arguments or by an integer index.
 */
namespace Gardalor.NewArchive
{
    internal interface IItemAccessor
    {
        ItemEntry GetItem();
        ItemEntry GetItem(int index);
    }
}
