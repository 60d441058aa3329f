using System;

/// <summary>
/// Constructor argument is accepted and discarded.
/// </summary>
internal class MelviRixAttribute : Attribute
{
    // ReSharper disable once UnusedParameter.Local
    public MelviRixAttribute(string featureName){}
}
