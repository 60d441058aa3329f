/*
 * Splits on semicolons, spaces and commas, drops empty pieces and trims each piece: "a; b,,c"
 * gives three entries.
 */
namespace Configurator.TabPermissions.BotService.Validators
{
    using System.Linq;

    internal class EmailSplitter : ITextSplitter
    {
        private readonly char[] _separatorList = { ';', ' ', ',' };

        public string[] SplitText(string text)
        {
            return text.Split(_separatorList, System.StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToArray();
        }
    }
}
