namespace GUISDK.Validators
{
    /// <summary>
    /// The outcome of a validation: its status and the message shown beside the value.
    /// </summary>
    public class ValidationResult
    {
        public static readonly ValidationResult Empty = new ValidationResult(ValidationStatus.OK, string.Empty);

        public ValidationResult(ValidationStatus status, string message)
        {
            Status = status;
            Message = message;
        }

        public ValidationStatus Status { get; }

        public string Message { get; }

        /// <summary>The same text as Message, under the name the validators read.</summary>
        public string ErrorMessage
        {
            get { return Message; }
        }
    }
}
