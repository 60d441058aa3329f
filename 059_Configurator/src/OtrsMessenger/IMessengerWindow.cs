/*
 * Single-call contract that displays the messenger window.
 */
namespace Configurator.OtrsMessenger
{
    internal interface IMessengerWindow
    {
        void ShowWindow();
    }
}
