namespace Configurator.LicenseInstall.Models
{
    internal class ActivationHaspKeyResult
    {
        public ActivationHaspKeyResult(ActivationKeyError activationKeyError)
        {
            this.ActivationKeyError = activationKeyError;
            // An error result carries EmptySoftKeyInfo instead of null, so callers can read
            // HaspKeyInfo without a null check.
            this.HaspKeyInfo = HaspKeyInfo.EmptySoftKeyInfo;
        }

        public ActivationHaspKeyResult(HaspKeyInfo haspKeyInfo)
        {
            // Building a result from key info always means success.
            this.ActivationKeyError = ActivationKeyError.NoError;
            this.HaspKeyInfo = haspKeyInfo;
        }

        /// <summary>
        /// Код ошибки при работе с ключом
        /// </summary>
        public ActivationKeyError ActivationKeyError { get; }

        /// <summary>
        /// HaspKeyInfo
        /// </summary>
        public HaspKeyInfo HaspKeyInfo { get; }

        /// <summary>
        /// Произошла ошибка по работе с Hasp ключом при его загрузке?
        /// </summary>
        public bool HasError => ActivationKeyError != ActivationKeyError.NoError;
    }
}
