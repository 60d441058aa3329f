/*
 * Picks the operation for an incoming WCF message even when its Action header is missing. An empty
 * Action, or one ending in "/", is rebuilt from the body's first element as namespace + "/" +
 * local name, and that local name becomes the operation. Otherwise the operation is the text after
 * the Action's last slash. The filter also accepts messages with an empty Action.
 */
using System;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Xml;

internal class EmptyActionOperationSelector : IDispatchOperationSelector
{
    public string SelectOperation(ref Message message)
    {
        if (string.IsNullOrEmpty(message.Headers.Action) || message.Headers.Action.EndsWith("/"))
        {
            // Reading the body consumes a message, so it is buffered and the ref parameter is
            // replaced with a fresh copy on every path.
            using (var bodyCopy = message.CreateBufferedCopy(int.MaxValue))
            {
                XmlDictionaryReader reader = bodyCopy.CreateMessage().GetReaderAtBodyContents();
                if (string.IsNullOrEmpty(reader.NamespaceURI) || string.IsNullOrEmpty(reader.LocalName)) { message = bodyCopy.CreateMessage(); return string.Empty; }
                // For example, namespace "urn:a" and element "GetMasks" give Action
                // "urn:a/GetMasks".
                var requestNamespaceAction = reader.NamespaceURI + "/" + reader.LocalName;
                message = bodyCopy.CreateMessage();
                message.Headers.Action = requestNamespaceAction;
                return reader.LocalName;
            }
        }
        else
        {
            var lastIndexSlash = message.Headers.Action.LastIndexOf("/", StringComparison.Ordinal);
            // An Action with no slash yields the empty operation name.
            if (lastIndexSlash == -1) return string.Empty;
            var operationNameStart = lastIndexSlash + "/".Length;
            return message.Headers.Action.Substring(operationNameStart);
        }
    }
}
internal class ActionOrEmptyMessageFilter : ActionMessageFilter
{

    public ActionOrEmptyMessageFilter(string[] c) : base(c)
    {
    }

    public override bool Match(Message c)
    {
        if (base.Match(c))
        {
            return true;
        }
        if (string.IsNullOrEmpty(c.Headers.Action))
        {
            return true;
        }
        return false;
    }

    public bool Match2(MessageBuffer mb)
    {
        using (var message = mb.CreateMessage())
            return this.Match(message);
    }
}
