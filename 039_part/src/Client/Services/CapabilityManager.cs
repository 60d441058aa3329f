internal class CapabilityManager : ICapabilityManager
{
}
