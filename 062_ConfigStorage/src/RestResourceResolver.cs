/*
 * Maps a /configure URL to the resource object that serves it. The path, with any query string
 * removed, is split by a regex into up to two name/value pairs. Each value must be empty or a
 * Guid, and an empty value becomes Guid.Empty. The names then select a resource, built with mapper
 * and provider instances that are created once per resolver and shared by all resources it
 * returns. Any unmatched combination ends in RestNotFoundException.
 */
using System;
using System.Text.RegularExpressions;
using Gardalor.Rest.Exceptions;
using Gardalor.Scenario;
using Persistence.Monitoring.Converters;
using Persistence.Scenarios.Converters;

internal class RestResourceResolver
{
    /// <summary>
    /// The named groups are numbered 1 to 4 in order of appearance, and Resolve reads them by those
    /// numbers. Take "/configure/channels/{id}/scenarios". Group 1 is "channels", group 2 is the
    /// id, group 3 is "scenarios", and group 4 is empty.
    /// </summary>
    private const string _pathPattern =
        @"\/configure\/(?<param1Name>[\w-]*)\/?(?<param1value>\S[^\/]*)?\/?(?<param2Name>\w*)?\/?(?<param2Value>\S[^\/]*)?";

    private readonly ChannelBriefMapper _channelBriefMapper;
    private readonly ChannelTypeInfoProvider _channelTypeInfoProvider;
    private readonly GroupMapper _groupMapper;
    private readonly PeopleCounterSettingsMapper _peopleCounterSettingsMapper;
    private readonly ChannelScenarioMapper _channelScenarioMapper;
    private readonly RestDirectoryHelper _secObjectMapper;
    private readonly RestSubsystemRoleHelper _serverMapper;
    private readonly RestUsersHelper _userMapper;
    private readonly ViewProfilesProvider _viewProfilesProvider;
    private readonly MonitoringInfoMapper _monitoringInfoMapper;

    public RestResourceResolver(ConfigProvider2 configProvider)
    {
        _channelBriefMapper = new ChannelBriefMapper(configProvider);
        _secObjectMapper = new RestDirectoryHelper(_channelBriefMapper);
        _viewProfilesProvider = new ViewProfilesProvider();
        _userMapper = new RestUsersHelper();
        _groupMapper = new GroupMapper();
        _serverMapper = new RestSubsystemRoleHelper();
        _channelScenarioMapper = new ChannelScenarioMapper(
            new EnumTypeConverter(), new ScenarioConditionComparisonProvider(), new ArchiveDbDataTypeChecker());
        _peopleCounterSettingsMapper = new PeopleCounterSettingsMapper();
        _channelTypeInfoProvider = new ChannelTypeInfoProvider(configProvider);
        _monitoringInfoMapper = new MonitoringInfoMapper();
    }

    public RestResourceBase Resolve(string path)
    {
        // If the regex does not match, every group value is empty. Both ids then become Guid.Empty
        // and the name checks below all fail, giving NotFound.
        Match match = Regex.Match(GetPathWithoutQuery(path), _pathPattern);

        string param1Name = match.Groups[1].Value;
        string param1Value = match.Groups[2].Value;
        // A non-empty value that is not a Guid is treated as a missing resource rather than a bad
        // request.
        if (!TryConvertStringToGuid(param1Value, out Guid param1Id))
        {
            throw new RestNotFoundException();
        }

        string param2Name = match.Groups[3].Value;
        string param2Value = match.Groups[4].Value;
        if (!TryConvertStringToGuid(param2Value, out Guid param2Id))
        {
            throw new RestNotFoundException();
        }

        if (param1Name == "channels")
        {
            if (string.IsNullOrEmpty(param2Name))
            {
                return new ChannelsResource(param1Id, _channelBriefMapper);
            }

            // An unknown second name under channels falls through to the checks below. None of
            // them match "channels", so it ends in NotFound.
            switch (param2Name)
            {
                case "scenarios":
                    return new ScenariosResource(param1Id, _channelScenarioMapper);
                case "peoplecounter":
                    return new PeopleCounterSettingsResource(param1Id, _peopleCounterSettingsMapper);
                case "facescomplete":
                    return new ChannelFacesCompleteResource(param1Id);
                case "platescomplete":
                    return new ChannelPlatesCompleteResource(param1Id);
                case "queuecounter":
                    return new ChannelQueueCounterResource(param1Id);
                case "visitors":
                    return new ChannelVisitorsResource(param1Id);
            }
        }

        // This resource is reachable only when IDemoLicenseChecker.IsDemoLicense() returns true.
        // Otherwise the URL falls through to NotFound.
        if (param1Name == "remove-cameras-and-their-users" && IDemoLicenseChecker.IsDemoLicense())
        {
            return new CameraRemovalResource();
        }

        if (param1Name == "groups")
        {
            if (string.IsNullOrEmpty(param2Name))
            {
                return new GroupsResource(param1Id, _groupMapper);
            }

            // The second value is used here as the user id within the group given by the first.
            if (param2Name == "users")
            {
                return new GroupUsersResource(param1Id, param2Id, _userMapper);
            }
        }

        if (param1Name == "users")
        {
            return new UserResource(param1Id, _userMapper);
        }

        if (param1Name == "secobjects")
        {
            return new SecObjectResource(param1Id, _secObjectMapper);
        }

        if (param1Name == "servers")
        {
            if (string.IsNullOrEmpty(param2Name))
            {
                return new ServerResource(param1Id, _serverMapper);
            }

            if (param2Name == "channels")
            {
                return new ServerChannelsResource(param1Id, param2Id, _channelBriefMapper);
            }
        }

        if (param1Name == "viewprofiles")
        {
            return new ViewProfilesResource(param1Id, _viewProfilesProvider);
        }

        if (param1Name == "devicemanufacturers")
        {
            return new ChannelTypesResource(param1Id, _channelTypeInfoProvider);
        }

        if (param1Name == "monitoring")
        {
            // Monitoring takes no id, so any non-empty first value is rejected.
            if (param1Id != Guid.Empty)
            {
                throw new RestNotFoundException();
            }

            return new SystemMonitoringInfo(_monitoringInfoMapper);
        }

        throw new RestNotFoundException();
    }

    private static string GetPathWithoutQuery(string path)
    {
        int questionMarkIndex = path.IndexOf('?');
        return questionMarkIndex >= 0 ? path.Substring(0, questionMarkIndex) : path;
    }

    /// <summary>
    /// Empty or null input counts as success with Guid.Empty, so optional path parts pass. Only
    /// text that Guid.TryParse rejects returns false.
    /// </summary>
    private bool TryConvertStringToGuid(string str, out Guid id)
    {
        id = Guid.Empty;
        if (string.IsNullOrEmpty(str))
        {
            return true;
        }

        bool isParsed = Guid.TryParse(str, out id);
        return isParsed;
    }
}
