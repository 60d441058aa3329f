/*
 * Lists the users that belong to one user group, addressed by a group id with no user id. Every
 * other path shape ends in not found.
 */
using System;
using System.Linq;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;

internal class GroupUsersResource : RestResourceBase
{
    private readonly Guid _groupId;
    private readonly Guid _userId;
    private readonly IRestUserDataProvider _converter;
    
    public GroupUsersResource(Guid groupId, Guid userId, IRestUserDataProvider converter)
    {
        _groupId = groupId;
        _userId = userId;
        _converter = converter;
    }
    
    public override object Get(CommonConfig config)
    {
        if(_groupId == Guid.Empty)
        {
            throw new RestNotFoundException();
        }
        
        var group = config.GetGroupById(_groupId);
        if (group == null)
        {
            throw new RestNotFoundException();
        }
        
        if(_userId != Guid.Empty)
        {
            throw new RestNotFoundException();
        }
        
        // Membership is decided by comparing each user's Group.Id with the requested id, and each
        // match is converted through the provider.
        return config.Users.Where(user => user.Group.Id == _groupId).Select(user => _converter.ToRestUserDescription(user)).ToList();
    }
}
