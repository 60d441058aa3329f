/*
 * Declares one method that turns one string into a string array.
 */
namespace Configurator.TabPermissions.BotService.Validators
{
	internal interface ITextSplitter
	{
		string[] SplitText(string text);
	}
}
