/*
 * Serves the config description over REST. It checks the caller's configure right and the license
 * edition, then reads the current config id and server id. These are returned with a fixed version
 * string.
 */
using System;
using System.Linq;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ClientServer.Rest.Config.JsonObjects;
using Gardalor.Rest;
using Gardalor.Rest.Exceptions;

public class ConfigDescriptionResource : RestResource
{
    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private readonly ILicenseParametersReader _licenseParametersReader;


    public ConfigDescriptionResource(ISingleServerConfigReader singleServerConfigReader, ILicenseParametersReader licenseParametersReader)
    {
        _singleServerConfigReader = singleServerConfigReader;
        _licenseParametersReader = licenseParametersReader;
    }

    public override object GetDescription()
    {
        // The checks run in this order, so a caller without configure rights gets
        // RestForbiddenException whatever the edition is.
        if (!UserInfo.Rights.CanConfigure)
            throw new RestForbiddenException();
        
        // The two listed editions are refused with a message that includes the current edition.
        if (new[] { SystemEditions.PersonnelCount45License, SystemEditions.PersonnelCount200License }.Contains(_licenseParametersReader.LicenseParameters.SystemEdition))
            throw new RestApiConfigureForbiddenException($"REST API is not available for current system edition [{_licenseParametersReader.LicenseParameters.SystemEdition}].");
        
        // A missing server config and a null Config both come out as null through ?. and end in
        // the same exception.
        var commonConfig = _singleServerConfigReader.TryGetSingleServerConfig()?.Config;
        if (commonConfig == null) 
            throw new RestUnknownException("Failed to get config");

        var currentServerId = _singleServerConfigReader.TryGetServerId();
        // Guid.Empty is taken to mean that the server id could not be read.
        if (currentServerId == Guid.Empty) 
            throw new RestUnknownException("Failed to get current server ID");
        
        // CurrentServerVersion is a string literal here and is not read from the config.
        return new RestConfigDescription
        {
            CurrentServerId = currentServerId,
            ConfigId = commonConfig.Id,
            CurrentServerVersion = "3.6.84",
        };
    }
}
