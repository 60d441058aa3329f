namespace Gardalor.Action_
{
    /// <summary>The features the licences of the system's servers leave out of it.</summary>
    internal interface IMultiServerDisabledFeaturesInfoProvider
    {
        DisabledFeaturesInfo GetDisabledFeaturesInfo();
    }
}
