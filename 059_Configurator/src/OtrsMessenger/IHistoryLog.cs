/*
 * Messenger history: records each message with its direction and returns all entries.
 */
using System.Collections.Generic;

namespace Configurator.OtrsMessenger
{
    internal interface IHistoryLog
    {
        void WriteNewMessage(bool isIncoming, Message newMessage);

        List<LogMessage> GetAllMessages();
    }
}
