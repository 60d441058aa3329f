namespace PeopleCounting3D.Common
{
    /// <summary>
    /// The smallest person height offered in the settings, in centimetres.
    /// </summary>
    public enum HumanHeightValues
    {
        H100Cm = 100,
        H110Cm = 110,
        H120Cm = 120,
        H130Cm = 130,
        H140Cm = 140,
        H150Cm = 150,
        H160Cm = 160,
        H170Cm = 170,
        H180Cm = 180,
        H190Cm = 190,
        H200Cm = 200
    }
}
