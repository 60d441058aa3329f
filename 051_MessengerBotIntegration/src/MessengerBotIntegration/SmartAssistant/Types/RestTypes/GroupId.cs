using System;

namespace MessengerBotIntegration.SmartAssistant.Types.RestTypes
{
    /// <summary>A face group by its id; the face module writes a person's groups as plain ids.</summary>
    public class GroupId
    {
        public Guid Id { get; set; }

        public static implicit operator GroupId(string id)
        {
            return new GroupId { Id = Guid.Parse(id) };
        }
    }
}
