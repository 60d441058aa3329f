using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Gis;

namespace Gardalor.GUI.Gis.OverlaysProvider
{
    /// <summary>The plan a map edits: its objects and nested plans, written back with Serialize.</summary>
    public class GisPlanModel
    {
        private readonly GisPlan _plan;

        public GisPlanModel(GisPlan plan)
        {
            _plan = plan ?? new GisPlan();
        }

        /// <summary>The objects of the plan and of every nested plan.</summary>
        public IEnumerable<BaseObject> AllObjects => AllPlans(_plan).SelectMany(plan => plan.Objects);

        public void AddObject(BaseObject gisObject)
        {
            _plan.Objects.Add(gisObject);
        }

        public bool RemoveObject(Guid objectId)
        {
            foreach (GisPlan plan in AllPlans(_plan))
            {
                if (plan.Objects.RemoveAll(item => item.Id == objectId) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>A copy of the plan as the config stores it.</summary>
        public GisPlan Serialize()
        {
            return Copy(_plan);
        }

        private static GisPlan Copy(GisPlan plan)
        {
            return new GisPlan { Objects = plan.Objects.ToList(), Children = plan.Children.Select(Copy).ToList() };
        }

        private static IEnumerable<GisPlan> AllPlans(GisPlan plan)
        {
            return new[] { plan }.Concat(plan.Children.SelectMany(AllPlans));
        }
    }
}
