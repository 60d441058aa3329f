/*
 * Exposes a single parameterless Run method for work to execute.
 */
namespace Gardalor.NewArchive
{
    internal interface IRunnable
    {
        void Run();
    }
}
