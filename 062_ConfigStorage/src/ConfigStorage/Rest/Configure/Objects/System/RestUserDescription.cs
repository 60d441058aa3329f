using System;

namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>A user as /configure/users lists it.</summary>
    internal class RestUserDescription
    {
        public Guid Id { get; set; }

        public Guid GroupId { get; set; }

        public string Login { get; set; }

        public RestUserType? UserType { get; set; }
    }
}
