using System;
using System.Collections.Generic;
using MessengerBotIntegration.SmartAssistant.Types.RestTypes;

namespace MessengerBotIntegration.SmartAssistant.RequestParameters
{
    /// <summary>The groups a person of the face module is to be in (updatepersongroup).</summary>
    public class UpdatePersonGroupRequestParameters
    {
        public Guid PersonId { get; set; }

        public string Module { get; set; }

        public List<GroupId> GroupsToUpdate { get; set; }
    }
}
