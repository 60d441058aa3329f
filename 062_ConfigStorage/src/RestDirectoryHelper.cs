/*
 * Maps the tree of sec objects, each holding child sec objects and channels, to REST form and
 * applies REST changes back to it. ToRestSecObject walks the whole subtree below the requested
 * object and delegates every channel entry to ChannelBriefMapper. ModifyConfig either creates the
 * object under the requested parent or renames and moves an existing one, then pulls the listed
 * channels and child objects into it. The child lists are additive: entries already under the
 * object but absent from the request are left where they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using ConfigStorage.Rest.Configure.Objects.Channels;

internal class RestDirectoryHelper : IRestSmartSecObjectDataProvider
{
    private readonly ChannelBriefMapper _channelBriefMapper;

    public RestDirectoryHelper(ChannelBriefMapper channelBriefMapper)
    {
        _channelBriefMapper = channelBriefMapper;
    }

    public RestSecObject ToRestSecObject(CommonConfig config, Guid secObjectId)
    {
        var restSecObject = new RestSecObject { Id = secObjectId };
        var secObject = config.ChannelsConfig.GetSecObject(secObjectId);

        if (secObject == null)
        {
            throw new RestNotFoundException();
        }

        // The root reports Guid.Empty as its parent. ModifyConfig reads Guid.Empty as "root" when
        // creating an object and as "keep the current parent" when updating one.
        restSecObject.ParentId = secObjectId == config.ChannelsConfig.RootSecObject.Id
            ? Guid.Empty
            : config.ChannelsConfig.GetParentSecObject(secObjectId).Id;
        restSecObject.Name = secObject.Name;

        // Recursion builds the full subtree, so one call returns every descendant object and
        // channel. Its depth equals the depth of the tree.
        var childSecObjects = secObject.childObjects.Select(childSecObject => ToRestSecObject(config, childSecObject.Id)).ToList();
        restSecObject.ChildObjects = childSecObjects;

        var childSecChannels = secObject.channels
            .Select(childSecChannel => _channelBriefMapper.ToRestChannelBriefDescription(config, childSecChannel.Id)).ToList();
        restSecObject.ChildChannels = childSecChannels;

        return restSecObject;
    }

    public void ModifyConfig(CommonConfig config, RestSecObject restSecObject)
    {
        var secObject = config.ChannelsConfig.GetSecObject(restSecObject.Id);

        // An unknown Id means create rather than fail, so the client chooses the new object's id.
        if (secObject == null)
        {
            SecObject newPatentSecObject = (restSecObject.ParentId != Guid.Empty) ? config.ChannelsConfig.GetSecObject(restSecObject.ParentId) : config.ChannelsConfig.RootSecObject;

            if (newPatentSecObject == null)
            {
                throw new RestParsingException("value of ParentId is not found in config");
            }

            secObject = CreateNewSecObject(config, newPatentSecObject, restSecObject);
        }
        else
        {
            SecObject newPatentSecObject = (restSecObject.ParentId != Guid.Empty) ? config.ChannelsConfig.GetSecObject(restSecObject.ParentId) : config.ChannelsConfig.GetParentSecObject(secObject.Id);

            if (newPatentSecObject == null)
            {
                throw new RestParsingException("value of ParentId is not found in config");
            }

            ChangeExistedSecObject(config, secObject, newPatentSecObject, restSecObject);
        }

        // Channels and child objects are applied in both branches, so the same request can create
        // an object and fill it.
        ChangeChildSecChannels(config, secObject, restSecObject);
        ChangeChildSecObjects(config, secObject, restSecObject);
    }

    private SecObject CreateNewSecObject(CommonConfig config, SecObject newPatentSecObject, RestSecObject restSecObject)
    {
        var secObject = new SecObject
        {
            Id = restSecObject.Id,
            Name = restSecObject.Name
        };

        config.ChannelsConfig.AddSecObject(newPatentSecObject, secObject);

        // Re-reads the object by id, so later steps work on the instance the config holds after
        // AddSecObject.
        secObject = config.ChannelsConfig.GetSecObject(secObject.Id);

        return secObject;
    }

    private void ChangeExistedSecObject(CommonConfig config, SecObject secObject, SecObject newPatentSecObject, RestSecObject restSecObject)
    {
        // The root can be neither renamed nor moved. This throws even when the request would
        // change nothing.
        if (secObject.Id == config.ChannelsConfig.RootSecObject.Id)
        {
            throw new RestParsingException("value of Id is incorrect, because impossible to modify root object");
        }

        // A null or empty name keeps the current name.
        if (!string.IsNullOrEmpty(restSecObject.Name))
        {
            secObject.Name = restSecObject.Name;
        }

        // The object moves only when it is not already a child of the target parent. It is
        // detached from its current parent before being appended, so it never sits under both.
        if (newPatentSecObject.childObjects.All(o => o.Id != secObject.Id))
        {
            config.ChannelsConfig.GetParentSecObject(secObject.Id).childObjects.Remove(secObject);
            newPatentSecObject.childObjects.Add(secObject);
        }
    }

    private void ChangeChildSecChannels(CommonConfig config, SecObject secObject, RestSecObject restSecObject)
    {
        // A null list is skipped, and so are channels already in this object. Unknown channel ids
        // are ignored silently, unlike unknown child objects, which throw.
        restSecObject.ChildChannels?.ForEach(a =>
        {
            if (secObject.channels.Any(channel => channel.Id == a.Id))
            {
                return;
            }

            var channel = config.ChannelsConfig.GetChannel(a.Id);

            if (channel != null)
            {
                // The channel is removed from its current place before being added here, which
                // keeps it under a single object.
                config.ChannelsConfig.RemoveSecChannel(channel.Id);
                config.ChannelsConfig.AddChannel(secObject, channel);
            }
        });
    }

    private void ChangeChildSecObjects(CommonConfig config, SecObject secObject, RestSecObject restSecObject)
    {
        // Each listed object that is not yet a child is detached from its parent and appended
        // here. An unknown id or the root aborts with an exception, and any items handled earlier
        // in the loop stay moved.
        restSecObject.ChildObjects?.ForEach(a =>
        {
            if (secObject.childObjects.Any(obj => obj.Id == a.Id))
            {
                return;
            }

            var restSecObj = config.ChannelsConfig.GetSecObject(a.Id);

            if (restSecObj == null)
            {
                throw new RestParsingException("value of ChildObjects is not found in config");
            }

            if (restSecObj.Id == config.ChannelsConfig.RootSecObject.Id)
            {
                throw new RestParsingException("value of ChildObjects is incorrect, because impossible to modify root object");
            }

            config.ChannelsConfig.GetParentSecObject(restSecObj.Id).childObjects.Remove(restSecObj);

            secObject.childObjects.Add(restSecObj);
        });
    }
}
