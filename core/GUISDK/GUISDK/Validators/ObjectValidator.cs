using System;

namespace GUISDK.Validators
{
    /// <summary>
    /// Validates one value of a view model: each new value is validated at once and the result is
    /// raised through <see cref="ValidationStatusChanged"/>.
    /// </summary>
    public abstract class ObjectValidator<T>
    {
        public event Action<ValidationResult> ValidationStatusChanged;

        protected T ObjectToValidate { get; set; }

        /// <summary>The result last raised; null before the first validation or after a reset.</summary>
        protected ValidationResult PreviousResult { get; set; }

        public void UpdateValidationObject(T objectToValidate)
        {
            ObjectToValidate = objectToValidate;
            PreviousResult = GetValidationResult();
            ValidationStatusChanged?.Invoke(PreviousResult);
        }

        protected abstract ValidationResult GetValidationResult();

        /// <summary>The result of a value with nothing to tell about it.</summary>
        protected ValidationResult GetEmptyValidationResult()
        {
            return ValidationResult.Empty;
        }
    }
}
