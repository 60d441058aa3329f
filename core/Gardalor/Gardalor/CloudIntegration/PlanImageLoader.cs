using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ConfigProviding.Requests;

namespace Gardalor.CloudIntegration
{
    /// <summary>
    /// Keeps the images of a config's plans in a folder per config: loads each plan's image from the
    /// server the plan came from, and removes images of plans the config no longer has.
    /// </summary>
    public class PlanImageLoader
    {
        private readonly string _rootFolder;

        public PlanImageLoader(string rootFolder)
        {
            _rootFolder = rootFolder;
        }

        public string GetPlanImagePath(Guid configId, Guid planId)
        {
            return Path.Combine(_rootFolder, configId.ToString("N"), planId.ToString("N") + ".img");
        }

        public void LoadPlanImages(IEnumerable<Plan> plans, Guid configId, string serverUrl, AuthInfo authInfo)
        {
            var sender = new ConfigProviderRequestSender(new ServerUrls(serverUrl), authInfo);
            foreach (Plan plan in plans)
            {
                try
                {
                    byte[] image = sender.GetPlan(plan.Id);
                    string path = GetPlanImagePath(configId, plan.Id);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, image);
                }
                catch (Exception ex)
                {
                    ErrorLogger.LogException(ex, "Plan image " + plan.Id + " was not loaded from " + serverUrl);
                }
            }
        }

        public void RemoveNonActualPlanImages(IEnumerable<Plan> plans, Guid configId)
        {
            string folder = Path.Combine(_rootFolder, configId.ToString("N"));
            if (!Directory.Exists(folder))
            {
                return;
            }
            var actual = new HashSet<string>(plans.Select(plan => plan.Id.ToString("N") + ".img"));
            foreach (string file in Directory.GetFiles(folder).Where(file => !actual.Contains(Path.GetFileName(file))))
            {
                File.Delete(file);
            }
        }
    }
}
