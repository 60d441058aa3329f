/*
 * Manages user groups in the config over REST, with an optional group id chosen at construction.
 * The empty id lists, creates and modifies groups in bulk, while a concrete id reads or deletes
 * one group. Listing groups on a non-multiserver edition skips the inherited product-type check.
 * Validation happens here, and conversion and writes are handed to GroupMapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Action_;
using Gardalor.CloudIntegration;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;
using ConfigStorage.Rest.Configure.Objects.System;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;

internal class GroupsResource : RestResourceBase
{
    private readonly Guid _groupId;
    private readonly GroupMapper _converter;

    public GroupsResource(Guid groupId, GroupMapper converter)
    {
        _groupId = groupId;
        _converter = converter;
    }

    public override void CheckAccessForProductType(IMultiServerDisabledFeaturesInfoProvider multiServerDisabledFeaturesInfoProvider, ILicenseParametersReader licenseParametersReader, HttpRequestMethod httpMethod)
    {
        // Multiserver and TrialMultiserver count as multiserver editions. For example, Get on the
        // collection under any other edition returns early. Get on one group, any write, or any
        // request under a multiserver edition falls through to the inherited two-argument check.
        var systemEditions = licenseParametersReader.LicenseParameters.SystemEdition;
        bool isMultiServerProduct = systemEditions == SystemEditions.Multiserver || systemEditions == SystemEditions.TrialMultiserver;
        if (httpMethod == HttpRequestMethod.Get && this._groupId == Guid.Empty && !isMultiServerProduct)
        {
            return;
        }

        CheckAccessForProductType(multiServerDisabledFeaturesInfoProvider, licenseParametersReader);
    }

    public override object Get(CommonConfig config)
    {
        if (_groupId == Guid.Empty)
        {
            return config.UserGroups.Select(group => _converter.ToRestGroupDescription(group)).ToList();
        }

        var group = config.GetGroupById(_groupId);
        if (group == null)
        {
            throw new RestNotFoundException();
        }

        return _converter.ToRestGroup(group, config);
    }

    public override object Post(CommonConfig config, string requestBody)
    {
        if (_groupId != Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        var groupsData = JsonConvert.DeserializeObject<List<RestGroup>>(requestBody);
        if (!groupsData.Any())
        {
            throw new RestParsingException("no groups to add");
        }

        foreach (var group in groupsData)
        {
            // Ids are generated before the duplicate checks, so a generated id is checked against
            // the config like a supplied one. It is also the id that RestObjectsCreated reports.
            if (group.Id == Guid.Empty)
            {
                group.Id = Guid.NewGuid();
            }

            if (config.GetGroupById(group.Id) != null)
            {
                throw new RestParsingException($"group with id={group.Id} is dublicated in config");
            }

            // Both id and name must be unique in the config. Checks run item by item, so groups
            // before a rejected one have already been passed to ModifyConfig.
            if (config.GetGroupByName(group.Name) != null)
            {
                throw new RestParsingException($"group with name={group.Name} is dublicated in config");
            }

            if (!group.ConfiguringType.HasValue)
            {
                throw new RestParsingException("value of ConfiguringType is empty");
            }

            // Post requires an explicit ConfiguringType and refuses SeniorAdmin, so no group of
            // that type is added through this method.
            if (group.ConfiguringType == ConfiguringType.SeniorAdmin)
            {
                throw new RestParsingException($"value of {nameof(group.ConfiguringType)} ({group.ConfiguringType}) is incorrect, because it is impossible to create second group of type {group.ConfiguringType}");
            }

            _converter.ModifyConfig(config, group);
        }

        return new RestObjectsCreated(groupsData.Select(group => group.Id).ToList()); 
    }

    public override object Put(CommonConfig config, string requestBody)
    {
        if (_groupId != Guid.Empty)
        {
            throw new RestNotFoundException();
        }

        var groupsData = JsonConvert.DeserializeObject<List<RestGroup>>(requestBody);
        if (!groupsData.Any())
        {
            throw new RestParsingException("no groups to modify");
        }

        foreach (var group in groupsData)
        {
            // Put only touches existing groups. A missing ConfiguringType is not rejected here as
            // it is in Post, but SeniorAdmin still is.
            if (config.GetGroupById(group.Id) == null)
            {
                throw new RestParsingException($"value of {nameof(group.Id)} is not found in config");
            }

            if (group.ConfiguringType == ConfiguringType.SeniorAdmin)
            {
                throw new RestParsingException($"value of {nameof(group.ConfiguringType)} ({group.ConfiguringType}) is incorrect, because it is impossible to create second group of type {group.ConfiguringType}");
            }

            _converter.ModifyConfig(config, group);
        }

        return string.Empty;
    }

    public override void Delete(CommonConfig config)
    {
        // Delete has no separate empty-id branch. A group must be found for the id, otherwise not
        // found is raised before RemoveUserGroup.
        var group = config.GetGroupById(_groupId);
        if (group == null)
        {
            throw new RestNotFoundException();
        }
        
        config.RemoveUserGroup(group);
    }
}
