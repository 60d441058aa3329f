using Gardalor;

/// <summary>What the signed-in user's client may do (the plug-ins' client sides read it as their rights).</summary>
internal interface ICapabilityManager : IPluginClientRights
{
}
