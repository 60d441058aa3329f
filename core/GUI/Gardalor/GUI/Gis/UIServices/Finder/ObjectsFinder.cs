using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.GUI.Gis.OverlaysProvider;

namespace Gardalor.GUI.Gis.UIServices.Finder
{
    /// <summary>Finds objects on the plan.</summary>
    public class ObjectsFinder
    {
        private readonly GisPlanModel _gisPlanModel;

        public ObjectsFinder(GisPlanModel gisPlanModel)
        {
            _gisPlanModel = gisPlanModel;
        }

        /// <summary>The ids of the channels and inputs/outputs placed on the plan.</summary>
        public List<Guid> FindAllIos()
        {
            return _gisPlanModel.AllObjects.Select(gisObject => gisObject.Id).Distinct().ToList();
        }
    }
}
