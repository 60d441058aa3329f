/*
 * Checks channel settings from REST input and throws RestParsingException when DbId breaks the
 * allowed format.
 */
using System.Text.RegularExpressions;
using Gardalor.Rest.Exceptions;
using AutoVPRSPlugin;
using PlateRecognition.Common;

namespace PlateRecognition.Settings.Vit.Validatiors
{
    public class VitPlateRecognitionSettingsValidator
    {
	    public void ValidateRestChannelSettings(ChannelSettings channelSettings)
	    {
		    if(!ValidateDbId(channelSettings.DbId))
				throw new RestParsingException("DbId must be from 0 to 32 symbols and contains only [A-Za-z0-9_]");
	    }

	    /// <summary>
	    /// Allows 0 to 32 characters from A–Z, a–z, 0–9 and underscore, so an empty string passes.
	    /// A null argument makes Regex.IsMatch throw.
	    /// </summary>
	    public bool ValidateDbId(string dbId)
	    {
		    Regex regex = new Regex(@"^[A-Za-z0-9_]{0,32}$");
			return regex.IsMatch(dbId);
	    }
	}
}
