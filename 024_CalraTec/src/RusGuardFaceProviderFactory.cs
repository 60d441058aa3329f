/*
 * Builds connected RusGuard face providers from JSON settings. The public entry point deserializes
 * the settings with the injected converter and passes them to a static helper. The helper creates
 * a client, opens a session, and wraps the client and session id in a provider; communication
 * failures become connection exceptions. A static test routine exercises the provider end to end:
 * it loads every group, then pages through persons 100 at a time, fetching each person's photo
 * record and printing the matching group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Common;
using MiteNo;

internal class RusGuardFaceProviderFactory : IExternalFaceProviderFactory
{
    // Fields
    private readonly IJsonConverter _jsonConverter;

    // Methods
    public RusGuardFaceProviderFactory(IJsonConverter jsonConverter)
    {
        this._jsonConverter = jsonConverter;
    }

    public Task<IExternalFaceProvider> CreateConnectionAsync(string settingsJsonString, Guid synchronizationId)
    {
        return CreateConnectionAsync(this._jsonConverter.DeserializeObj<RusGuardGeneralSettings>(settingsJsonString));
    }

    private static async Task<IExternalFaceProvider> CreateConnectionAsync(RusGuardGeneralSettings settings)
    {
        try
        {
            RusGuardClient client = RusGuardClient.CreateClient(settings);
            // The provider is built only after ConnectAsync returns, so it always receives a
            // client that already holds a session.
            string sessionId = await client.ConnectAsync();
            return new RusGuardFaceProvider(client, sessionId);
        }
        catch (CommunicationException ex)
        {
            // Only CommunicationException is wrapped; any other exception from client creation or
            // connect propagates unchanged.
            throw new ExternalSystemConnectionException("Error connection to Rusguard. CommunicationException", ex);
        }
    }

    public static async void Test()
    {
        IExternalFaceProvider connection = await CreateConnectionAsync(new RusGuardGeneralSettings
        {
            ServerPath = "192.168.100.91",
            UserName = "Admin",
            Password = ""
        });

        int groupsCount = await connection.GetGroupsCountAsync();
        IEnumerable<ExternalGroupDescription> groupDescriptions = await connection.GetGroupsAsync(0, groupsCount);
        List<ExternalGroupDescriptionWithColor> groups = new List<ExternalGroupDescriptionWithColor>();
        foreach (ExternalGroupDescription groupDescription in groupDescriptions)
        {
            ExternalGroupDescriptionWithColor group = await connection.FindGroupByIdAsync(groupDescription.ExternalId);
            groups.Add(group);
        }

        int personCount = await connection.GetPersonsCountAsync();
        List<ExternalPersonDescriptionWithPhoto> persons = new List<ExternalPersonDescriptionWithPhoto>();
        int offset = 0;
        while (offset < personCount)
        {
            List<ExternalPersonDescription> page = (await connection.GetPersonsAsync(offset, 100)).ToList<ExternalPersonDescription>();
            if (!page.Any<ExternalPersonDescription>())
            {
                // An empty page ends paging even while offset is still below personCount, so a
                // count that drops during paging cannot loop forever.
                break;
            }
            // Advancing by the real page size keeps offsets correct for short pages; for example,
            // 250 persons are read at offsets 0, 100 and 200.
            offset += page.Count;
            foreach (ExternalPersonDescription person in page)
            {
                ExternalPersonDescriptionWithPhoto personWithPhoto = await connection.FindPersonWithPhotoByIdAsync(person.ExternalId);
                persons.Add(personWithPhoto);
                // The first loaded group whose id is in the person's group ids is used; with no
                // match, personGroup is null and the printed name is empty.
                ExternalGroupDescriptionWithColor personGroup = groups.FirstOrDefault(g => personWithPhoto.ExternalGroupsIds.Contains<string>(g.ExternalId));
                Console.WriteLine("Got person " + personWithPhoto.FirstName + " " + personWithPhoto.SecondName + " from group " + personGroup?.Name);
            }
        }
    }
}
