/*
 * Sends messages, refreshes on request and raises NewMessageEvent for new messages.
 */
using System;

namespace Configurator.OtrsMessenger
{
    internal interface IMessageSender
    {
        void SendMessage(Message message);

        event EventHandler<NewMessageEventArgs> NewMessageEvent;

        void UpdateMessages();
    }
}
