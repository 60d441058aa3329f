/*
 * Serves security objects: an empty parent ID addresses the collection, and a non-empty one
 * addresses a single object. Reads convert config to REST form through the data provider. Writes
 * hand each parsed object to the provider's ModifyConfig, and Post and Put are accepted only at
 * collection level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using ConfigStorage.Rest.Configure.Objects.Channels;
using Newtonsoft.Json;

internal class SecObjectResource : RestResourceBase
{
	public SecObjectResource(Guid parentSecObjectId, IRestSmartSecObjectDataProvider restSmartSecObjectDataProvider)
	{
		this._parentSecObjectId = parentSecObjectId;
		this._restSmartSecObjectDataProvider = restSmartSecObjectDataProvider;
	}

	public override object Get(CommonConfig config)
	{
		// An empty ID falls back to the root security object, so GET on the collection returns the
		// root object's REST form.
		Guid parentId = (this._parentSecObjectId == Guid.Empty) ? config.ChannelsConfig.RootSecObject.Id : this._parentSecObjectId;
		return this._restSmartSecObjectDataProvider.ToRestSecObject(config, parentId);
	}

	public override object Post(CommonConfig config, string requestBody)
	{
		if (this._parentSecObjectId != Guid.Empty)
		{
			throw new RestNotFoundException();
		}
		List<RestSecObject> list = JsonConvert.DeserializeObject<List<RestSecObject>>(requestBody);
		if (!list.Any<RestSecObject>())
		{
			throw new RestParsingException("no secobjects to add");
		}
		foreach (RestSecObject restSecObject in list)
		{
			// Objects sent without an Id get a fresh GUID, which is also the value returned in the
			// created list.
			if (restSecObject.Id == Guid.Empty)
			{
				restSecObject.Id = Guid.NewGuid();
			}
			// Items are applied one by one, so when a later item fails this check, the earlier
			// items are already in config.
			if (config.ChannelsConfig.GetSecObject(restSecObject.Id) != null)
			{
				throw new RestParsingException("value of Id is dublicated in config ");
			}
			this._restSmartSecObjectDataProvider.ModifyConfig(config, restSecObject);
		}
		return new RestObjectsCreated(list.Select((RestSecObject o) => o.Id).ToList<Guid>());
	}

	public override object Put(CommonConfig config, string requestBody)
	{
		if (this._parentSecObjectId != Guid.Empty)
		{
			throw new RestNotFoundException();
		}
		List<RestSecObject> restSmartSecObjects = JsonConvert.DeserializeObject<List<RestSecObject>>(requestBody);
		if (!restSmartSecObjects.Any<RestSecObject>())
		{
			throw new RestParsingException("no secobjects to modify");
		}
		restSmartSecObjects.ForEach(delegate (RestSecObject restSmartSecObject)
		{
			// Put only updates, so every Id must already exist or the request fails as a parsing
			// error.
			if (config.ChannelsConfig.GetSecObject(restSmartSecObject.Id) == null)
			{
				throw new RestParsingException("value of Id is not found in config ");
			}
			this._restSmartSecObjectDataProvider.ModifyConfig(config, restSmartSecObject);
		});
		return string.Empty;
	}

	public override void Delete(CommonConfig config)
	{
		// Delete works on the object named by the constructor's ID, not on a request body.
		if (config.ChannelsConfig.GetSecObject(this._parentSecObjectId) == null)
		{
			throw new RestNotFoundException();
		}
		config.ChannelsConfig.RemoveSecObject(this._parentSecObjectId);
	}

	private readonly Guid _parentSecObjectId;

	private readonly IRestSmartSecObjectDataProvider _restSmartSecObjectDataProvider;
}
