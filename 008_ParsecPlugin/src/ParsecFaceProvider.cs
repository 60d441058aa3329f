/*
 * Reads people and organizational units from an external access system's integration service and
 * turns them into person and group descriptions for the synchronization layer. CreateProviderAsync
 * builds the connection, and ConnectAsync then opens a session. Every later query sends that
 * session's SessionId, so an instance is usable only after the factory completes. Person queries
 * fetch the whole org-unit hierarchy with persons, keep the Person entries and drop anyone with a
 * schedule fix of the excluded type. Communication and timeout failures are rethrown as
 * ExternalSystemConnectionException, and other failures as ExternalSystemException.
 */
using ExternalSystemDataSync.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Gardalor.ExternalSystemSync;
using ParsecPlugin.FaceSync.Settings;
using ParsecPlugin.Settings.GeneralSettings;
using ParsecService;

internal class ParsecFaceProvider : IDisposable, IExternalFaceProvider
{
    /// <summary>
    /// Persons with at least one schedule fix whose TYPE_ID equals this value are left out of
    /// counts, portions and single lookups.
    /// </summary>
    private const int ExcludedFixTypeId = 8;

    private readonly ParsecConnection _connection;

    /// <summary>
    /// Passed to every converter, so each person and group produced is tagged with this external
    /// system's id.
    /// </summary>
    private readonly Guid _externalSystemId;

    private bool _disposed;

    /// <summary>
    /// Assigned in ConnectAsync and released in Dispose; its SessionId goes with every service
    /// call.
    /// </summary>
    private ParsecConnection2 _session;

    /// <summary>
    /// Falls back to an empty string when the localized text is null, so the person converters
    /// always receive a non-null value.
    /// </summary>
    private readonly string _additionalInfo = (Localization.Strings.ExternalSystemDataSync.Parsec.SynchronizationAdditionalInfo ?? "");

    /// <summary>
    /// Private, so callers get instances only through CreateProviderAsync, which opens the session
    /// before returning the provider.
    /// </summary>
    private ParsecFaceProvider(ParsecConnection connection, Guid externalSystemId)
    {
        _connection = connection;
        _externalSystemId = externalSystemId;
    }

    public void Dispose()
    {
        if (_disposed)
        {
            return;
        }
        // The flag is set before the session is disposed, so a second call returns at once even if
        // the first call threw.
        _disposed = true;
        try
        {
            _session.Dispose();
        }
        catch (Exception ex)
        {
            throw new ExternalSystemException("An exception occured while disposing Parsec synchronization module", ex);
        }
    }

    public async Task<int> GetPersonsCountAsync()
    {
        int count;
        try
        {
            // Fetches the full hierarchy on every call. FindAll keeps only Person entries, so the
            // as-casts below cannot produce nulls.
            List<BaseObject> list = (await _connection.IntegrationService.GetOrgUnitsHierarhyWithPersonsAsync(_session.SessionId)).Body.GetOrgUnitsHierarhyWithPersonsResult.ToList().FindAll((BaseObject x) => x is Person);
            List<Person> persons = new List<Person>();
            foreach (Person person in list.ConvertAll((BaseObject x) => x as Person))
            {
                // Makes one fix request per person, so the cost grows with head count. This filter
                // matches the one in GetPersonsAsync, so the count agrees with the portions handed
                // out there.
                if (!(await _connection.IntegrationService.GetPersonScheduleFixesAsync(_session.SessionId, person.ID)).Body.GetPersonScheduleFixesResult.ToList().Any((PersonScheduleFix x) => x.TYPE_ID == ExcludedFixTypeId))
                {
                    persons.Add(person);
                }
            }
            count = persons.Count;
        }
        catch (Exception ex)
        {
            // Communication and timeout errors become a connection exception. Anything else,
            // including errors thrown while filtering, becomes a general one.
            if (ex is CommunicationException || ex is TimeoutException)
            {
                throw new ExternalSystemConnectionException("An exception occured while try to get persons count from Parsec: " + ex.Message, ex);
            }
            throw new ExternalSystemException("An exception occured while try to get persons count from Parsec: " + ex.Message, ex);
        }
        return count;
    }

    public async Task<IEnumerable<ExternalPersonDescription>> GetPersonsAsync(int offset, int portionSize)
    {
        IEnumerable<ExternalPersonDescription> result;
        try
        {
            // offset and portionSize are applied to the filtered list, so each call returns one
            // portion.
            List<BaseObject> list = (await _connection.IntegrationService.GetOrgUnitsHierarhyWithPersonsAsync(_session.SessionId)).Body.GetOrgUnitsHierarhyWithPersonsResult.ToList().FindAll((BaseObject x) => x is Person);
            List<Person> persons = new List<Person>();
            foreach (Person person in list.ConvertAll((BaseObject x) => x as Person))
            {
                if (!(await _connection.IntegrationService.GetPersonScheduleFixesAsync(_session.SessionId, person.ID)).Body.GetPersonScheduleFixesResult.ToList().Any((PersonScheduleFix x) => x.TYPE_ID == ExcludedFixTypeId))
                {
                    persons.Add(person);
                }
            }
            if (persons.Any())
            {
                // Example: with 120 persons left after filtering, offset 100 and portionSize 50
                // return the last 20. An offset of 120 or more returns an empty list.
                result = persons.Skip(offset).Take(portionSize).ToList().ConvertAll(ToPersonDescription);
            }
            else
            {
                result = new List<ExternalPersonDescription>();
            }
        }
        catch (Exception ex)
        {
            if (ex is CommunicationException || ex is TimeoutException)
            {
                throw new ExternalSystemConnectionException("An exception occured while try to get person portion from Parsec: " + ex.Message, ex);
            }
            throw new ExternalSystemException("An exception occured while try to get person portion from Parsec: " + ex.Message, ex);
        }
        return result;
    }

    public async Task<ExternalPersonDescriptionWithPhoto> FindPersonWithPhotoByIdAsync(string externalId)
    {
        ExternalPersonDescriptionWithPhoto result;
        try
        {
            // A malformed id throws FormatException here, which the catch reports as
            // ExternalSystemException with the id in the message.
            Guid guid = new Guid(externalId);
            // If the fix list is null, the null-conditional chain yields null, GetValueOrDefault
            // turns that into false, and the person is looked up normally. A matching fix returns
            // null, just as a person who is not found would.
            if (((await _connection.IntegrationService.GetPersonScheduleFixesAsync(_session.SessionId, guid)).Body.GetPersonScheduleFixesResult?.ToList().Any((PersonScheduleFix x) => x.TYPE_ID == ExcludedFixTypeId)).GetValueOrDefault())
            {
                result = null;
            }
            else
            {
                PersonWithPhoto getPersonResult = (await _connection.IntegrationService.GetPersonAsync(_session.SessionId, guid)).Body.GetPersonResult;
                // A null service result also gives null, so an excluded person and an unknown id
                // look the same to the caller.
                result = ((getPersonResult != null) ? PersonConverter.ConvertToPersonFaceWithPhoto(getPersonResult, _externalSystemId, _additionalInfo) : null);
            }
        }
        catch (Exception ex)
        {
            if (ex is CommunicationException || ex is TimeoutException)
            {
                throw new ExternalSystemConnectionException("An error occured while try to get person data with photo from Parsec. External ID = " + externalId, ex);
            }
            throw new ExternalSystemException("An error occured while try to get person data with photo from Parsec. External ID = " + externalId, ex);
        }
        return result;
    }

    public async Task<int> GetGroupsCountAsync()
    {
        try
        {
            // Counts every org unit in the hierarchy without filtering, which matches the
            // unfiltered array that GetGroupsAsync pages through.
            return (await _connection.IntegrationService.GetOrgUnitsHierarhyAsync(_session.SessionId)).Body.GetOrgUnitsHierarhyResult.Length;
        }
        catch (Exception ex)
        {
            if (ex is CommunicationException || ex is TimeoutException)
            {
                throw new ExternalSystemConnectionException("An exception occured while try to get Groups count from Parsec", ex);
            }
            throw new ExternalSystemException("An exception occured while try to get Groups count from Parsec", ex);
        }
    }

    public async Task<IEnumerable<ExternalGroupDescription>> GetGroupsAsync(int offset, int portionSize)
    {
        try
        {
            // offset and portionSize are applied here too, so each call returns one portion of the
            // org units.
            return (await _connection.IntegrationService.GetOrgUnitsHierarhyAsync(_session.SessionId)).Body.GetOrgUnitsHierarhyResult.Skip(offset).Take(portionSize).ToList().ConvertAll(ToGroupDescription);
        }
        catch (Exception ex)
        {
            if (ex is CommunicationException || ex is TimeoutException)
            {
                throw new ExternalSystemConnectionException("An exception occured while try to get companies from Parsec", ex);
            }
            throw new ExternalSystemException("An exception occured while try to get companies from Parsec", ex);
        }
    }

    public async Task<ExternalGroupDescriptionWithColor> FindGroupByIdAsync(string externalId)
    {
        ExternalGroupDescriptionWithColor result;
        try
        {
            Guid guid = new Guid(externalId);
            GetOrgUnitResponse getOrgUnitResponse = await _connection.IntegrationService.GetOrgUnitAsync(_session.SessionId, guid);
            // A null result means the service has no such org unit; it is returned as null rather
            // than thrown.
            if (getOrgUnitResponse.Body.GetOrgUnitResult == null)
            {
                result = null;
            }
            else
            {
                OrgUnit getOrgUnitResult = getOrgUnitResponse.Body.GetOrgUnitResult;
                result = GroupConverter.ConvertToPersonGroupWithColor(getOrgUnitResult, _externalSystemId);
            }
        }
        catch (Exception ex)
        {
            if (ex is CommunicationException || ex is TimeoutException)
            {
                throw new ExternalSystemConnectionException("An error occured while try to get company from Parsec. External ID = " + externalId, ex);
            }
            throw new ExternalSystemException("An error occured while try to get company from Parsec. External ID = " + externalId, ex);
        }
        return result;
    }

    public static async Task<IExternalFaceProvider> CreateProviderAsync(ParsecSettings settings, Guid externalSystemId)
    {
        ParsecConnection connection = CreateConnection(settings.GetUrl());
        ParsecFaceProvider result = new ParsecFaceProvider(connection, externalSystemId);
        // If the session cannot be opened, the exception propagates and the caller never receives
        // the provider.
        await result.ConnectAsync(settings.Domain, settings.Login, settings.Password);
        return result;
    }

    private static ParsecConnection CreateConnection(string url)
    {
        return new ParsecConnection(url);
    }

    private async Task ConnectAsync(string domain, string login, string password)
    {
        try
        {
            DomainConnectionSettings connectionSettings = new DomainConnectionSettings(domain, login, password);
            _session = await _connection.OpenSessionAsync(connectionSettings);
        }
        catch (Exception ex)
        {
            // Only CommunicationException counts as a connection failure here. A TimeoutException
            // falls through to the general exception, unlike in the query methods.
            if (ex is CommunicationException)
            {
                throw new ExternalSystemConnectionException("An exception occured while try to connect to Parsec integration module", ex);
            }
            throw new ExternalSystemException("An exception occured while try to connect to Parsec integration module", ex);
        }
    }

    /// <summary>
    /// Used as the ConvertAll delegate for person portions; it adds this provider's system id and
    /// the additional-info text.
    /// </summary>
    private ExternalPersonDescription ToPersonDescription(Person personData)
    {
        return PersonConverter.ConvertToPersonFace(personData, _externalSystemId, _additionalInfo);
    }

    /// <summary>
    /// Used as the ConvertAll delegate for group portions; it adds this provider's system id.
    /// </summary>
    private ExternalGroupDescription ToGroupDescription(OrgUnit company)
    {
        return GroupConverter.ConvertToPersonGroup(company, _externalSystemId);
    }
}
