using System;
using System.Collections.Generic;
using Gardalor.Config;
using Gardalor.GUI;

namespace Configurator.TabPlans
{
    /// <summary>
    /// Makes plans after the channels tree: a plan for each folder, under the plan of its parent folder
    /// (the root folder's plans under the root of all plans), with the folder's cameras placed on it in rows.
    /// </summary>
    internal static class SecObjToPlanHierarchyConverter
    {
        private const double Step = 60;
        private const double DefaultWidth = 640;
        private const double DefaultHeight = 480;

        /// <param name="secObjPlanConvertResults">The plans made, parents before their children.</param>
        public static void AddSecObjHierarchyToConfig(CommonConfig config, SecObject secObject, out List<Plan> secObjPlanConvertResults)
        {
            secObjPlanConvertResults = new List<Plan>();
            if (secObject.Id == config.ChannelsConfig.RootSecObject.Id)
            {
                foreach (SecObject child in secObject.childObjects)
                {
                    AddFolder(config, child, Guid.Empty, secObjPlanConvertResults);
                }
            }
            else
            {
                AddFolder(config, secObject, Guid.Empty, secObjPlanConvertResults);
            }
        }

        private static void AddFolder(CommonConfig config, SecObject folder, Guid parentPlanId, List<Plan> results)
        {
            var plan = new Plan(folder.Name) { Parent = parentPlanId, Width = DefaultWidth, Height = DefaultHeight };
            int perRow = (int)(DefaultWidth / Step) - 1;
            for (int index = 0; index < folder.channels.Count; index++)
            {
                plan.AddCamera(Step * (1 + index % perRow), Step * (1 + index / perRow), plan.Id, folder.channels[index].Id);
            }

            config.Plans.Add(plan);
            PlansCommonProcessor.GetPlanById(parentPlanId, config.Plans)?.Children.Add(plan.Id);
            results.Add(plan);
            foreach (SecObject child in folder.childObjects)
            {
                AddFolder(config, child, plan.Id, results);
            }
        }
    }
}
