using System;

namespace GUISDK.Validators
{
    /// <summary>
    /// Validates settings it reads itself: each call of UpdateValidationObject validates them again
    /// and raises the result through <see cref="ValidationStatusChanged"/>.
    /// </summary>
    public abstract class Validator
    {
        public event Action<ValidationResult> ValidationStatusChanged;

        public void UpdateValidationObject()
        {
            ValidationStatusChanged?.Invoke(GetValidationResult());
        }

        protected abstract ValidationResult GetValidationResult();

        /// <summary>The result of settings with nothing to tell about them.</summary>
        protected ValidationResult GetEmptyValidationResult()
        {
            return ValidationResult.Empty;
        }
    }
}
