using System.IO;

namespace GUISDK.Validators
{
    /// <summary>A folder path is valid when it is a full path (rooted) of allowed characters.</summary>
    public class FolderPathValidator
    {
        public ValidationResult GetValidationResult(string folderPath)
        {
            bool isValid = !string.IsNullOrWhiteSpace(folderPath)
                           && folderPath.IndexOfAny(Path.GetInvalidPathChars()) < 0
                           && Path.IsPathRooted(folderPath);
            return isValid
                ? ValidationResult.Empty
                : new ValidationResult(ValidationStatus.Error, Localization.Strings.GUISDK.Validators.InvalidFolderPath);
        }
    }
}
