/*
 * Holds the outcome of an activation-key attempt. One constructor stores an error code and falls
 * back to the empty soft key info, and the other stores a key info with NoError. HasError just
 * tests the stored code against NoError.
 */
namespace Configurator.LicenseInstall.Models
{
    internal class ActivationKeyResult
    {
        public ActivationKeyResult(ActivationKeyError activationKeyError)
        {
            ActivationKeyError = activationKeyError;
            KeyInfo = KeyInfo.EmptySoftKeyInfo;
        }

        public ActivationKeyResult(KeyInfo keyInfo)
        {
            ActivationKeyError = ActivationKeyError.NoError;
            KeyInfo = keyInfo;
        }

        public ActivationKeyError ActivationKeyError { get; private set; }
        public KeyInfo KeyInfo { get; private set; }

        public bool HasError
        {
            get { return ActivationKeyError != ActivationKeyError.NoError; }
        }
    }
}
