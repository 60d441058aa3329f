/*
 * Handles user REST requests: an empty user ID addresses the collection, and a non-empty one
 * addresses a single user. Reads map users through the data provider. Post and Put accept JSON
 * lists at collection level only. Deletes target either the addressed user or a list of IDs from
 * the body. The access check is skipped for the four main verbs unless the edition is ST or LS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.Action_;
using Gardalor.CloudIntegration;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using ConfigStorage.Rest.Configure.Objects.System;
using Newtonsoft.Json;

internal class UserResource : RestResourceBase
{
	public UserResource(Guid userId, IRestUserDataProvider restDataProvider)
	{
		this._userId = userId;
		this._restDataProvider = restDataProvider;
	}

	public override void CheckAccessForProductType(IMultiServerDisabledFeaturesInfoProvider multiServerDisabledFeaturesInfoProvider, ILicenseParametersReader licenseParametersReader, HttpRequestMethod httpMethod)
	{
		SystemEditions systemEdition = licenseParametersReader.LicenseParameters.SystemEdition;
		// Example: edition ST with GET runs the base check, and any other edition with GET returns
		// at once. A method outside GET, POST, PUT and DELETE always runs the check.
		bool flag = systemEdition == SystemEditions.ST || systemEdition == SystemEditions.LS;
		if ((httpMethod == HttpRequestMethod.Get || httpMethod == HttpRequestMethod.Post || httpMethod == HttpRequestMethod.Put || httpMethod == HttpRequestMethod.Delete) && !flag)
		{
			return;
		}
		this.CheckAccessForProductType(multiServerDisabledFeaturesInfoProvider, licenseParametersReader);
	}

	public override object Get(CommonConfig config)
	{
		if (this._userId == Guid.Empty)
		{
			// The collection view uses the shorter description form, while a single user gets the
			// full form.
			return (from user in config.Users
			select this._restDataProvider.ToRestUserDescription(user)).ToList<RestUserDescription>();
		}
		User userById = config.GetUserById(this._userId);
		if (userById == null)
		{
			throw new RestNotFoundException();
		}
		return this._restDataProvider.ToRestUser(userById);
	}

	public override object Post(CommonConfig config, string requestBody)
	{
		if (this._userId != Guid.Empty)
		{
			throw new RestNotFoundException();
		}
		List<RestUser> list = JsonConvert.DeserializeObject<List<RestUser>>(requestBody);
		if (!list.Any<RestUser>())
		{
			throw new RestParsingException("no users to add");
		}
		foreach (RestUser restUser in list)
		{
			// Users sent without an Id get a new GUID, which is the value reported back in the
			// created list.
			if (restUser.Id == Guid.Empty)
			{
				restUser.Id = Guid.NewGuid();
			}
			this._restDataProvider.AddUserToConfig(config, restUser);
		}
		return new RestObjectsCreated(list.Select((RestUser user) => user.Id).ToList<Guid>());
	}

	public override object Put(CommonConfig config, string requestBody)
	{
		if (this._userId != Guid.Empty)
		{
			throw new RestNotFoundException();
		}
		List<RestUser> list = JsonConvert.DeserializeObject<List<RestUser>>(requestBody);
		if (!list.Any<RestUser>())
		{
			throw new RestParsingException("no users to modify");
		}
		foreach (RestUser restUser in list)
		{
			// An unknown Id here is treated as a parsing error rather than not found. Earlier
			// users in the list are already updated when it throws.
			if (config.GetUserById(restUser.Id) == null)
			{
				throw new RestParsingException(string.Format("user {0:D} is not found in config", restUser.Id));
			}
			this._restDataProvider.UpdateUserInConfig(config, restUser);
		}
		return string.Empty;
	}

	public override void Delete(CommonConfig commonConfig)
	{
		// Uses the constructor's ID, and an unknown one gives not found.
		User userById = commonConfig.GetUserById(this._userId);
		if (userById == null)
		{
			throw new RestNotFoundException();
		}
		commonConfig.RemoveUser(userById);
	}

	public override void Delete(CommonConfig config, string requestBody)
	{
		List<Guid> userIds = JsonConvert.DeserializeObject<List<Guid>>(requestBody);
		if (!userIds.Any<Guid>())
		{
			throw new RestParsingException("empty user id list");
		}
		List<User> usersToRemove = new List<User>();
		// All IDs are resolved before any removal, so one unknown ID leaves the config unchanged.
		foreach (Guid guid in userIds)
		{
			User userById = config.GetUserById(guid);
			if (userById == null)
			{
				throw new RestNotFoundException(string.Format("user {0:D} is not found in config", guid));
			}
			usersToRemove.Add(userById);
		}
		foreach (User user in usersToRemove)
		{
			config.RemoveUser(user);
		}
	}

	private readonly Guid _userId;

	private readonly IRestUserDataProvider _restDataProvider;
}
