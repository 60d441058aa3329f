using System;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding.Requests;

namespace Gardalor.ConfigProviding
{
    /// <summary>
    /// The logs of the multi-server operations on the config storage and the checks they share.
    /// </summary>
    public static class ConfigProviderUtils
    {
        public static readonly IMcLogger ActionLogger = LoggerFactory.GetLogger("MultiServerActions");

        public static readonly IMcLogger MergeActionLogger = LoggerFactory.GetLogger("MergeSystems");

        public static readonly IMcLogger MakeMainActionLogger = LoggerFactory.GetLogger("MakeServerMain");

        public static readonly IMcLogger UnbindActionLogger = LoggerFactory.GetLogger("DetachServer");

        /// <summary>Throws unless both URLs reach the same server.</summary>
        public static void CheckServersAreEqual(ServerUrls firstServerUrls, ServerUrls secondServerUrls)
        {
            var sender = new ConfigProviderRequestSender(firstServerUrls, AuthInfo.GetCurrent());
            if (sender.GetServerId(firstServerUrls) != sender.GetServerId(secondServerUrls))
            {
                throw new ConfigProviderException(string.Format(Localization.Strings.ConfigStorage.Errors.ServersAreNotEqual,
                    firstServerUrls, secondServerUrls));
            }
        }

        /// <summary>Throws unless the server answering at the URLs has the given id.</summary>
        public static void CheckServerIdOnAddress(ServerUrls serverUrls, Guid serverId)
        {
            var sender = new ConfigProviderRequestSender(serverUrls, AuthInfo.GetCurrent());
            if (sender.GetServerId(serverUrls) != serverId)
            {
                throw new ConfigProviderException(string.Format(Localization.Strings.ConfigStorage.Errors.ServerIdOnAddressDiffers, serverUrls));
            }
        }

        /// <summary>
        /// Throws unless the server the sender talks to holds its own config storage again, that
        /// is, belongs to no other system.
        /// </summary>
        public static void CheckServerWasDetachedFromSystem(ConfigProviderRequestSender requestSender)
        {
            if (requestSender.GetStorageId() != requestSender.GetServerId(requestSender.ServerUrls))
            {
                throw new ConfigProviderException(string.Format(Localization.Strings.ConfigStorage.Errors.ServerIsNotDetached, requestSender.ServerUrls));
            }
        }

        /// <summary>
        /// Logs the failure and, when asked, throws the ConfigProviderException it carries (itself or
        /// an inner one), else a ConfigProviderException with the message.
        /// </summary>
        public static void FindAndLogExceptionAndThrow(Exception exception, string message, bool logException,
            bool findConfigProviderException, bool throwException)
        {
            if (logException)
            {
                exception.SaveInLog(message);
            }
            if (!throwException)
            {
                return;
            }
            if (findConfigProviderException)
            {
                for (Exception inner = exception; inner != null; inner = inner.InnerException)
                {
                    var found = inner as ConfigProviderException;
                    if (found != null)
                    {
                        throw found;
                    }
                }
            }
            throw new ConfigProviderException(message, exception);
        }
    }
}
