// Stand-in for the SDK's protection library: the licence check.
namespace Recar2.Protection
{
    public interface IProtectionService
    {
        /// <summary>Checks the program's licence; false refuses it.</summary>
        bool Check(IProtectionActivateController controller);
    }
}
