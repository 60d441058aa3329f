/*
 * Editor view model that adds nothing to the ConfigEditorVm base class.
 */
namespace Configurator.MainMenu
{
    internal class NoRightsVm : Common.ConfigEditorVm
    {
    }
}
