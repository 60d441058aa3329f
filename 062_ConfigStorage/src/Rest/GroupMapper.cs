using System.Linq;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using ConfigStorage.Rest.Configure.Objects.System;

/// <summary>
/// Maps user groups between the config and /configure/groups. A group's configuring type is its kind of
/// administrator: the senior administrators' group, junior administrators, or operators (no configuring).
/// </summary>
internal class GroupMapper
{
    public RestGroupDescription ToRestGroupDescription(UserGroup group)
    {
        return new RestGroupDescription { Id = group.Id, Name = group.Name, ConfiguringType = GetConfiguringType(group) };
    }

    public RestGroup ToRestGroup(UserGroup group, CommonConfig config)
    {
        return new RestGroup
        {
            Id = group.Id,
            Name = group.Name,
            ConfiguringType = GetConfiguringType(group),
            Comment = group.Comment,
            UserIds = config.Users.Where(user => user.Group != null && user.Group.Id == group.Id).Select(user => user.Id).ToList()
        };
    }

    /// <summary>Adds the group when the config has none of its id, else changes it; a value left null is kept.</summary>
    public void ModifyConfig(CommonConfig config, RestGroup restGroup)
    {
        UserGroup group = config.GetGroupById(restGroup.Id);
        if (group == null)
        {
            if (string.IsNullOrWhiteSpace(restGroup.Name))
            {
                throw new RestParsingException("value of Name is empty");
            }
            group = new UserGroup { Id = restGroup.Id };
            config.AddUserGroup(group);
        }
        if (restGroup.Name != null)
        {
            UserGroup namesake = config.GetGroupByName(restGroup.Name);
            if (namesake != null && namesake != group)
            {
                throw new RestParsingException($"group with name={restGroup.Name} is dublicated in config");
            }
            group.Name = restGroup.Name;
        }
        if (restGroup.Comment != null)
        {
            group.Comment = restGroup.Comment;
        }
        if (restGroup.ConfiguringType.HasValue && restGroup.ConfiguringType != GetConfiguringType(group))
        {
            if (GetConfiguringType(group) == ConfiguringType.SeniorAdmin)
            {
                throw new RestParsingException($"value of ConfiguringType is incorrect, because the group of type {ConfiguringType.SeniorAdmin} can't change its type");
            }
            group.IsJuniorAdmin = restGroup.ConfiguringType == ConfiguringType.JuniorAdmin;
            group.CanConfigure = group.IsJuniorAdmin;
        }
    }

    private static ConfiguringType GetConfiguringType(UserGroup group)
    {
        if (group.IsAdmin)
        {
            return ConfiguringType.SeniorAdmin;
        }
        return group.IsJuniorAdmin ? ConfiguringType.JuniorAdmin : ConfiguringType.Operator;
    }
}
