/*
 * Two people-counter counting methods with explicit numeric codes 0 and 1.
 */
namespace ConfigStorage.Rest.Configure.Objects.Channels.PeopleCounting
{
	internal enum RestPeopleCounterCountingMethod
	{
		SinglePeople = 0,
		MultiplePeople = 1
	}
}
