using System;

namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>A user group as /configure/groups lists it.</summary>
    internal class RestGroupDescription
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public ConfiguringType? ConfiguringType { get; set; }
    }
}
