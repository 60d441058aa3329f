/*
 * Reports the number of bytes the drive currently occupies, as a long.
 */
namespace Gardalor.NewArchive
{
    internal interface IDriveOccupancy
    {
        long GetDriveOccupiedBytes();
    }
}
