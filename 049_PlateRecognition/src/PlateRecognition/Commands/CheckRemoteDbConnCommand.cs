/*
 * Serializable command that carries one GeneralSettings reference, fixed at construction through a
 * read-only field.
 */
using AutoVPRSPlugin;

namespace PlateRecognition.Commands
{
  [System.Serializable]
  [System.AlarusSerializable ]
  public class CheckRemoteDbConnCommand
  {
    public readonly GeneralSettings GeneralSettings;

    public CheckRemoteDbConnCommand( GeneralSettings generalSettings )
    {
      GeneralSettings = generalSettings;
    }
  }
}
