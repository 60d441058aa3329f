using System;
using System.Collections.Generic;
using Gardalor.Config;

namespace Gardalor.GUI
{
    /// <summary>Finds plans of a config's list by id.</summary>
    public static class PlansCommonProcessor
    {
        /// <summary>The plan with the id, or null.</summary>
        public static Plan GetPlanById(Guid planId, List<Plan> plans)
        {
            return plans.Find(plan => plan.Id == planId);
        }

        /// <summary>The index of the plan with the id in the list, or -1.</summary>
        /// <summary>The index of the first plan that shows the image, or -1.</summary>
        public static int GetPlansIndexByImageId(Guid imageId, List<Plan> plans)
        {
            return plans.FindIndex(plan => plan.ImageId == imageId);
        }

        public static int GetPlansIndexById(Guid planId, List<Plan> plans)
        {
            return plans.FindIndex(plan => plan.Id == planId);
        }
    }
}
