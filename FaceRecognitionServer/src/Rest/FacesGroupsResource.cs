using System;
using System.Globalization;
using System.Linq;
using ExternalSystemDataSync.Rest.JsonObjects;
using Gardalor;
using Gardalor.Rest.Exceptions;

namespace FaceRecognition.Server.Rest
{
    /// <summary>A face module's groups (api/faces-groups): the list filtered by external_id, external_sys_id and group_name, and a group in full (its colour as ARGB hexadecimal digits).</summary>
    internal class FacesGroupsResource : FaceModuleResource
    {
        public FacesGroupsResource(IPluginsConfigReader config, Guid? id)
            : base(config, id)
        {
        }

        public override object Get()
        {
            FaceDatabase database = OpenDatabase();
            if (Id != null)
            {
                return Detailed(database.FindGroup(ItemId) ?? throw new RestNotFoundException("There is no group " + ItemId));
            }

            var filter = Filter();
            var groups = database.GetGroups().Where(group => filter.All(condition => Matches(group, condition.Key, condition.Value))).ToList();
            return new FacesGroupsPortion { TotalCount = groups.Count, Groups = Page(groups).Select(group => (GroupSummaryDescription)Detailed(group)).ToList() };
        }

        public override object Post(string requestBody)
        {
            if (Id != null)
            {
                throw new RestNotFoundException();
            }
            var group = Read<DetailedGroupDescription>(requestBody);
            group.Id = group.Id == Guid.Empty ? Guid.NewGuid() : group.Id;
            FaceDatabase database = OpenDatabase();
            if (!database.AddGroup(ToGroup(group)))
            {
                throw new RestParsingException("There is a group " + group.Id + " already");
            }
            return Detailed(database.FindGroup(group.Id));
        }

        public override object Put(string requestBody)
        {
            var group = Read<DetailedGroupDescription>(requestBody);
            group.Id = ItemId;
            FaceDatabase database = OpenDatabase();
            if (!database.UpdateGroup(ToGroup(group)))
            {
                throw new RestNotFoundException("There is no group " + ItemId);
            }
            return Detailed(database.FindGroup(ItemId));
        }

        public override void Delete()
        {
            if (!OpenDatabase().RemoveGroup(ItemId))
            {
                throw new RestNotFoundException("There is no group " + ItemId);
            }
        }

        private static bool Matches(FaceDatabaseGroup group, string field, string value)
        {
            switch (field)
            {
                case "external_id":
                    return group.ExternalId == value;
                case "external_sys_id":
                    return string.Equals(group.ExternalSystemId, value, StringComparison.OrdinalIgnoreCase);
                case "group_name":
                    return group.Name == value;
                default:
                    throw UnknownField(field);
            }
        }

        private static FaceDatabaseGroup ToGroup(DetailedGroupDescription group)
        {
            uint.TryParse(group.Color, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint color);
            return new FaceDatabaseGroup
            {
                Id = group.Id,
                Name = group.Name,
                ExternalId = group.ExternalId,
                ExternalSystemId = group.ExternalSystemId,
                Color = unchecked((int)color),
                IsAlarm = group.Intercept,
                LastSyncTimeUtc = group.LastSyncTimeUtc
            };
        }

        private static DetailedGroupDescription Detailed(FaceDatabaseGroup group)
        {
            return new DetailedGroupDescription
            {
                Id = group.Id,
                Name = group.Name,
                ExternalId = group.ExternalId,
                ExternalSystemId = group.ExternalSystemId,
                Color = unchecked((uint)group.Color).ToString("X8"),
                Intercept = group.IsAlarm,
                LastSyncTimeUtc = group.LastSyncTimeUtc
            };
        }
    }
}
