/*
 * Wraps the lines of a settings file in a serializable holder whose array property has only a
 * getter.
 */
using System;

namespace PlateRecognition.Common
{
    [Serializable]
    [GardalorSerializable]
    public class SettingsFileContent
    {
        public string[] FileLines { get; }

        public SettingsFileContent(string[] fileLines)
        {
            FileLines = fileLines;
        }
    }
}
