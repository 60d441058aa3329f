namespace Gardalor.Config
{
    /// <summary>Reads what a licence allows.</summary>
    public static class LicenseCheckHelper
    {
        /// <summary>The edition the licence is issued for.</summary>
        public static SystemEditions DetermineSystemEdition(LicParams licParams)
        {
            return licParams == null ? SystemEditions.Undefined : licParams.SystemEdition;
        }
    }
}
