/*
 * Reports a slot count and whether a given slot is free or holds an entry.
 */
namespace Gardalor.NewArchive
{
    internal interface ISlotTable
    {
        int GetCount();

        bool IsSlotFree(int slot);
        bool HasEntry(int slot);
    }
}
