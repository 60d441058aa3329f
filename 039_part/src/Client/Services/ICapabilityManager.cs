/// <summary>What the signed-in user's client may do.</summary>
internal interface ICapabilityManager
{
}
