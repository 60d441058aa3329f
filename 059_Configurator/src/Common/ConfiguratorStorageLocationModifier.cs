/*
 * Sends a new storage server location to a list of servers in parallel and waits for all of them.
 * Each server gets its own long-running task, which connects with the servers' credentials and
 * issues the modify request with the superuser credentials. The outer method then blocks on
 * Task.WaitAll.
 */
using System;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Config;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;

namespace Configurator.Common
{
    internal static class ConfiguratorStorageLocationModifier
    {
        public static void ModifyStorageLocationOnServers(AuthInfo superAuth, ServerLocation storageLocation, 
            Guid storageId, System.Collections.Generic.List<ServerUrls> serverUrlsList, AuthInfo serversAuthInfo,
            string initiatorName, bool throwExc = false)
        {
            var tasksList = new Task[serverUrlsList.Count];
            int index = 0;

            foreach (ServerUrls urls in serverUrlsList)
            {
                ConfigProviderUtils.ActionLogger.LogInfo("ModifyStorageOnServer: " + string.Format("\nstorageLocation: http: {0}, https: {1}, serverUrls: {2}, storageId: {3}, ",
                                               storageLocation.HttpUrl,
                                               storageLocation.HttpsUrl,
                                               urls,
                                               storageId)
                                 + "serversAuthInfo.Name: " + serversAuthInfo.UserName + ", superAuth.Name: " + superAuth.UserName);
				
                // Each task is started as it is created, so requests to earlier servers run while
                // later ones are still being logged.
                Task task = ModifyStorageLocationOnServer(storageLocation, urls, serversAuthInfo,
                                                                       storageId, superAuth, initiatorName, throwExc);
                tasksList[index] = task;
                index++;
            }

            // An empty list returns at once. An exception escaping any task surfaces here as an
            // AggregateException once all tasks have finished.
            Task.WaitAll(tasksList);
        }

        private static Task ModifyStorageLocationOnServer(ServerLocation storageLocation, ServerUrls serverUrls,
                                                          AuthInfo serversAuthInfo, Guid storageId, AuthInfo superAuth,
                                                          string initiatorName, bool throwExc = false)
        {
            var task = new Task(() =>
                {
                    try
                    {
                        // Because this check runs inside each task, an empty location yields one
                        // logged failure per server rather than a single error up front.
                        if (storageLocation.IsAllUrlsEmpty())
                            throw new ConfigProviderLocalHostException(Localization.Strings.ConfigStorage.Errors.LocalIpSetStorage);

                        var reqSender = new ConfigProviderRequestSender(serverUrls, serversAuthInfo);

                        reqSender.ModifyStorageLocation(superAuth, storageLocation, storageId, initiatorName);
                    }
                    catch (ConfigProviderException ex)
                    {
                        string msg = string.Format("Fail try send main server addresses to server: {0}.", serverUrls);
                        ex.SaveInLog(msg);
                        if (throwExc)
                            ConfigProviderUtils.FindAndLogExceptionAndThrow(ex, msg, true, true, true);
                    }
                },
                TaskCreationOptions.LongRunning);
            task.Start();

            return task;
        }
    }
}
