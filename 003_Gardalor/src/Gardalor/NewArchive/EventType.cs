/*
 * Internal enum with two values, Open and Close; Open is the zero default.
 */
namespace Gardalor.NewArchive
{
    internal enum EventType
    {
        Open,
        Close,
    }
}
