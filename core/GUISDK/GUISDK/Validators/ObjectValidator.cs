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

        protected T ObjectToValidate { get; private set; }

        public void UpdateValidationObject(T objectToValidate)
        {
            ObjectToValidate = objectToValidate;
            ValidationStatusChanged?.Invoke(GetValidationResult());
        }

        protected abstract ValidationResult GetValidationResult();
    }
}
