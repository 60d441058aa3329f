/// <summary>
/// String constants for lowercase route path segments; being const, their values are compiled into
/// callers, so changing one needs those callers rebuilt.
/// </summary>
internal static class RouteNames
{
	public const string Channels = "channels";

	public const string Scenarios = "scenarios";

	public const string PeopleCounter = "peoplecounter";

	public const string SecObjects = "secobjects";

	public const string Servers = "servers";

	public const string Groups = "groups";

	public const string Users = "users";

	public const string ViewProfiles = "viewprofiles";

	public const string DeviceManufacturers = "devicemanufacturers";

	public const string Monitoring = "monitoring";

	public const string FacesComplete = "facescomplete";

	public const string PlatesComplete = "platescomplete";

	public const string QueueCounter = "queuecounter";

	public const string Visitors = "visitors";

	public const string RemoveCamerasAndTheirUsers = "remove-cameras-and-their-users";
}
