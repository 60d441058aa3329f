using System.Text.RegularExpressions;

namespace FaceRecognition.Validators
{
    /// <summary>The bounds of the complete module's settings: the recognition threshold (percent) and the shared database id (letters, digits, '-' and '_').</summary>
    internal class CompleteFaceRecognitionSettingsValidator
    {
        public int MinUnknownFaceThreshold => 70;

        public int MaxUnknownFaceThreshold => 99;

        public bool ValidateDbId(string dbId)
        {
            return !string.IsNullOrWhiteSpace(dbId) && Regex.IsMatch(dbId, "^[A-Za-z0-9_-]{1,64}$");
        }
    }
}
