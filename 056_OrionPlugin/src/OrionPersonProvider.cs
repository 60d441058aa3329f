/*
 * Reads persons and companies from an Orion Pro SOAP integration module and turns them into
 * external person and group descriptions tagged with a synchronization id. CreateProviderAsync is
 * the public way to build a provider: it creates a WCF client whose binding depends on the URL,
 * then logs in and keeps the returned token, which every query method sends. Each query turns an
 * unsuccessful response into ExternalSystemException and maps CommunicationException or
 * TimeoutException to ExternalSystemConnectionException, rethrowing its own exceptions unwrapped.
 * Dismissed persons are left out of portions and single lookups. Dispose closes the client once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Common;
using OrionPlugin.FaceSync.Settings;
using OrionWsdlService;

internal class OrionPersonProvider : IDisposable, IExternalFaceProvider
{
	private const int ConnectionTimeoutMilliseconds = 60000;

	/// <summary>
	/// 16777216 bytes is 16 × 1024 × 1024, the largest single SOAP response the binding will
	/// accept.
	/// </summary>
	private const int MaxReceivedMessageSize = 16777216;

	private readonly OrionProClient _orionClient;

	private readonly Guid _synchronizationId;

	/// <summary>
	/// Null until LoginAsync succeeds; every Orion call afterwards passes it as the session
	/// credential.
	/// </summary>
	private string _token;

	/// <summary>
	/// Set before closing, so a second Dispose returns at once even if the first one threw.
	/// </summary>
	private bool _disposed;

	/// <summary>
	/// Passed to each person conversion; a null localized resource falls back to an empty string.
	/// </summary>
	private readonly string _additionalInfo = Localization.Strings.ExternalSystemDataSync.Orion.SynchronizationAdditionalInfo ?? "";

	private OrionPersonProvider(OrionProClient orionClient, Guid synchronizationId)
	{
		_orionClient = orionClient;
		_synchronizationId = synchronizationId;
	}

	public void Dispose()
	{
		if (_disposed)
		{
			return;
		}
		_disposed = true;
		// Close can throw, for example on a faulted channel. Abort then releases the channel
		// without a graceful shutdown, and the exception is rethrown so the caller still sees it.
		try
		{
			_orionClient.Close();
		}
		catch (Exception)
		{
			_orionClient.Abort();
			throw;
		}
	}

	public static async Task<IExternalFaceProvider> CreateProviderAsync(OrionSettings settings, Guid synchronizationId)
	{
		string text = settings.GetUrl();
		OrionProClient orionClient = CreateOrionClient(text);
		OrionPersonProvider orionExternalFaceProvider = new OrionPersonProvider(orionClient, synchronizationId);
		// The provider is returned only after login has stored a token. Login failures surface
		// here as the exceptions LoginAsync throws.
		await orionExternalFaceProvider.LoginAsync(settings.Login, settings.Password).ConfigureAwait(continueOnCapturedContext: false);
		return orionExternalFaceProvider;
	}

	internal static OrionProClient CreateOrionClient(string integrationModuleUrl)
	{
		HttpBindingBase httpBindingBase = CreateBinding(integrationModuleUrl);
		EndpointAddress remoteAddress = new EndpointAddress(integrationModuleUrl + "/soap/IOrionPro");
		return new OrionProClient(httpBindingBase, remoteAddress);
	}

	private static HttpBindingBase CreateBinding(string integrationModuleUrl)
	{
		HttpBindingBase httpBindingBase = ((!integrationModuleUrl.Contains("https://")) ? ((HttpBindingBase)new BasicHttpBinding(BasicHttpSecurityMode.None)) : ((HttpBindingBase)new BasicHttpsBinding
		{
			Security = new BasicHttpsSecurity()
		}));
		// One minute is applied to open, receive, send and close alike.
		TimeSpan timeSpan = TimeSpan.FromMilliseconds(60000.0);
		httpBindingBase.OpenTimeout = timeSpan;
		httpBindingBase.ReceiveTimeout = timeSpan;
		httpBindingBase.SendTimeout = timeSpan;
		httpBindingBase.CloseTimeout = timeSpan;
		httpBindingBase.MaxReceivedMessageSize = 16777216L;
		return httpBindingBase;
	}

	public async Task<int> GetPersonsCountAsync()
	{
		try
		{
			GetPersonsCountResponse getPersonsCountResponse = await _orionClient.GetPersonsCountAsync(_token).ConfigureAwait(continueOnCapturedContext: false);
			if (!getPersonsCountResponse.@return.Success)
			{
				throw new ExternalSystemException("An error occured while try to get persons count from Orion Pro: " + $"{getPersonsCountResponse.@return.ServiceError}:" + getPersonsCountResponse.@return.ServiceError.Description + ":" + getPersonsCountResponse.@return.ServiceError.InnerExceptionMessage);
			}
			// The server's count is returned unfiltered, whereas GetPersonsAsync drops dismissed
			// persons, so the two can disagree.
			return getPersonsCountResponse.@return.OperationResult;
		}
		catch (Exception ex)
		{
			// The catch also sees the ExternalSystemException thrown inside the try; rethrowing it
			// keeps it from being wrapped a second time.
			if (ex is ExternalSystemException)
			{
				throw;
			}
			if (ex is CommunicationException || ex is TimeoutException)
			{
				throw new ExternalSystemConnectionException("An exception occured while try to get persons count from Orion Pro: " + ex.Message, ex);
			}
			throw new ExternalSystemException("An exception occured while try to get persons count from Orion Pro: " + ex.Message, ex);
		}
	}

	public async Task<IEnumerable<ExternalPersonDescription>> GetPersonsAsync(int offset, int portionSize)
	{
		try
		{
			// Paging is done by the server through offset and portionSize, unlike groups, which
			// are paged locally.
			GetPersonsResponse getPersonsResponse = await _orionClient.GetPersonsAsync(isIndexedBy: true, offset, portionSize, new string[0], allInfo: false, size: false, _token).ConfigureAwait(continueOnCapturedContext: false);
			if (!getPersonsResponse.@return.Success)
			{
				throw new ExternalSystemException("An error occured while try to get person portion from Orion Pro: " + $"{getPersonsResponse.@return.ServiceError}:" + getPersonsResponse.@return.ServiceError.Description + ":" + getPersonsResponse.@return.ServiceError.InnerExceptionMessage);
			}
			// An empty portion yields an empty list. A null OperationResult makes Any throw, and
			// the catch below wraps that in ExternalSystemException.
			if (!Enumerable.Any(getPersonsResponse.@return.OperationResult))
			{
				return new List<ExternalPersonDescription>();
			}
			List<TPersonData> list = Enumerable.ToList(getPersonsResponse.@return.OperationResult);
			// Filtering happens after the server has cut the portion. A request for 50 persons
			// that contains 3 dismissed ones returns 47 descriptions.
			List<TPersonData> source = Enumerable.ToList(Enumerable.Where(list, (TPersonData personData) => !personData.IsDismissed));
			return source.ConvertAll(ConvertPerson);
		}
		catch (Exception ex)
		{
			if (ex is ExternalSystemException)
			{
				throw;
			}
			if (ex is CommunicationException || ex is TimeoutException)
			{
				throw new ExternalSystemConnectionException("An exception occured while try to get person portion from Orion Pro: " + ex.Message, ex);
			}
			throw new ExternalSystemException("An exception occured while try to get person portion from Orion Pro: " + ex.Message, ex);
		}
	}

	public async Task<ExternalPersonDescriptionWithPhoto> FindPersonWithPhotoByIdAsync(string orionIdString)
	{
		try
		{
			// A non-numeric id throws FormatException, and a value outside the int range throws
			// OverflowException; both become ExternalSystemException below. A null string converts
			// to 0.
			int orionId = Convert.ToInt32(orionIdString);
			GetPersonByIdResponse getPersonByIdResponse = await _orionClient.GetPersonByIdAsync(orionId, forUpdate: false, _token).ConfigureAwait(continueOnCapturedContext: false);
			if (!getPersonByIdResponse.@return.Success)
			{
				throw new ExternalSystemException("An error occured while try to get person data. External ID = " + orionIdString + " " + $"{getPersonByIdResponse.@return.ServiceError}:" + getPersonByIdResponse.@return.ServiceError.Description + ":" + getPersonByIdResponse.@return.ServiceError.InnerExceptionMessage);
			}
			// Null is returned both when the person is missing and when the person is dismissed,
			// so callers cannot tell these cases apart.
			if (getPersonByIdResponse.@return.OperationResult == null)
			{
				return null;
			}
			TPersonData operationResult = getPersonByIdResponse.@return.OperationResult;
			if (operationResult.IsDismissed)
			{
				return null;
			}
			return PersonFaceConverter.ConvertToPersonFaceWithPhoto(operationResult, _synchronizationId, _additionalInfo);
		}
		catch (Exception ex)
		{
			if (ex is ExternalSystemException)
			{
				throw;
			}
			if (ex is CommunicationException || ex is TimeoutException)
			{
				// Unlike the other methods, these messages carry the id but not ex.Message; the
				// original exception is still kept as the inner exception.
				throw new ExternalSystemConnectionException("An error occured while try to get person data with photo. External ID = " + orionIdString, ex);
			}
			throw new ExternalSystemException("An error occured while try to get person data with photo. External ID = " + orionIdString, ex);
		}
	}

	public async Task<int> GetGroupsCountAsync()
	{
		try
		{
			// The count is the length of the full, non-recursive company list, fetched in one
			// call.
			GetCompaniesResponse getCompaniesResponse = await _orionClient.GetCompaniesAsync(recursive: false, size: false, _token).ConfigureAwait(continueOnCapturedContext: false);
			if (!getCompaniesResponse.@return.Success)
			{
				throw new ExternalSystemException("An error occured while try to get companies count from Orion Pro " + $"{getCompaniesResponse.@return.ServiceError}:" + getCompaniesResponse.@return.ServiceError.Description + ":" + getCompaniesResponse.@return.ServiceError.InnerExceptionMessage);
			}
			return getCompaniesResponse.@return.OperationResult.Length;
		}
		catch (Exception ex)
		{
			if (ex is ExternalSystemException)
			{
				throw;
			}
			if (ex is CommunicationException || ex is TimeoutException)
			{
				throw new ExternalSystemConnectionException("An exception occured while try to get Groups count from Orion Pro", ex);
			}
			throw new ExternalSystemException("An exception occured while try to get Groups count from Orion Pro", ex);
		}
	}

	public async Task<IEnumerable<ExternalGroupDescription>> GetGroupsAsync(int offset, int portionSize)
	{
		try
		{
			// The whole company list is fetched on every call and then paged in memory.
			GetCompaniesResponse getCompaniesResponse = await _orionClient.GetCompaniesAsync(recursive: false, size: false, _token).ConfigureAwait(continueOnCapturedContext: false);
			if (!getCompaniesResponse.@return.Success)
			{
				throw new ExternalSystemException("An error occured while try to get companies from Orion Pro" + $"{getCompaniesResponse.@return.ServiceError}:" + getCompaniesResponse.@return.ServiceError.Description + ":" + getCompaniesResponse.@return.ServiceError.InnerExceptionMessage);
			}
			if (!Enumerable.Any(getCompaniesResponse.@return.OperationResult))
			{
				return new List<ExternalGroupDescription>();
			}
			// Skip and Take slice the array. With 12 companies, offset 10 and portionSize 5 give
			// items 10 and 11. An offset past the end gives an empty list, and a negative offset
			// acts as 0.
			List<TCompany> source = Enumerable.ToList(Enumerable.Take(Enumerable.Skip(getCompaniesResponse.@return.OperationResult, offset), portionSize));
			return source.ConvertAll(ConvertGroup);
		}
		catch (Exception ex)
		{
			if (ex is ExternalSystemException)
			{
				throw;
			}
			if (ex is CommunicationException || ex is TimeoutException)
			{
				throw new ExternalSystemConnectionException("An exception occured while try to get companies from Orion Pro", ex);
			}
			throw new ExternalSystemException("An exception occured while try to get companies from Orion Pro", ex);
		}
	}

	public async Task<ExternalGroupDescriptionWithColor> FindGroupByIdAsync(string externalId)
	{
		try
		{
			// The id is parsed the same way as in FindPersonWithPhotoByIdAsync, with the same
			// exception and null behaviour.
			int orionId = Convert.ToInt32(externalId);
			GetCompanyByIdResponse getCompanyByIdResponse = await _orionClient.GetCompanyByIdAsync(orionId, forUpdate: false, collectEmployees: false, _token).ConfigureAwait(continueOnCapturedContext: false);
			if (!getCompanyByIdResponse.@return.Success)
			{
				throw new ExternalSystemException("An error occured while try to get company from Orion Pro. External ID = " + externalId + " " + $"{getCompanyByIdResponse.@return.ServiceError}:" + getCompanyByIdResponse.@return.ServiceError.Description + ":" + getCompanyByIdResponse.@return.ServiceError.InnerExceptionMessage);
			}
			if (getCompanyByIdResponse.@return.OperationResult == null)
			{
				return null;
			}
			TCompany operationResult = getCompanyByIdResponse.@return.OperationResult;
			// Companies have no dismissed check; any company found is converted with its color.
			return PersonGroupConverter.ConvertToPersonGroupWithColor(operationResult, _synchronizationId);
		}
		catch (Exception ex)
		{
			if (ex is ExternalSystemException)
			{
				throw;
			}
			if (ex is CommunicationException || ex is TimeoutException)
			{
				throw new ExternalSystemConnectionException("An error occured while try to get company from Orion Pro. External ID = " + externalId, ex);
			}
			throw new ExternalSystemException("An error occured while try to get company from Orion Pro. External ID = " + externalId, ex);
		}
	}

	private async Task LoginAsync(string login, string password)
	{
		// The hash is computed outside the try, so any exception it throws reaches the caller
		// unwrapped. Only the hash, never the plain password, is sent.
		string passwordHash = Gardalor.MD5Helper.MD5Hash(password);
		try
		{
			GetLoginTokenResponse getLoginTokenResponse = await _orionClient.GetLoginTokenAsync(login, passwordHash).ConfigureAwait(continueOnCapturedContext: false);
			if (getLoginTokenResponse.@return.Success)
			{
				_token = getLoginTokenResponse.@return.OperationResult;
				return;
			}
			// A refused login is reported as a connection failure, without the ServiceError
			// details the query methods include.
			throw new ExternalSystemConnectionException("An error occured while try to connect to Orion Pro integration module");
		}
		catch (Exception ex)
		{
			if (ex is ExternalSystemConnectionException)
			{
				throw;
			}
			// Only CommunicationException is mapped to a connection failure here. A
			// TimeoutException during login falls through to ExternalSystemException.
			if (ex is CommunicationException)
			{
				throw new ExternalSystemConnectionException("An exception occured while try to connect to Orion Pro integration module", ex);
			}
			throw new ExternalSystemException("An exception occured while try to connect to Orion Pro integration module", ex);
		}
	}

	/// <summary>
	/// Used as the method group for ConvertAll in GetPersonsAsync, so every person in a portion
	/// shares the same synchronization id and additional info.
	/// </summary>
	private ExternalPersonDescription ConvertPerson(TPersonData personData)
	{
		return PersonFaceConverter.ConvertToPersonFace(personData, _synchronizationId, _additionalInfo);
	}

	/// <summary>
	/// Used as the method group for ConvertAll in GetGroupsAsync; it tags each company with the
	/// provider's synchronization id.
	/// </summary>
	private ExternalGroupDescription ConvertGroup(TCompany company)
	{
		return PersonGroupConverter.ConvertToPersonGroup(company, _synchronizationId);
	}
}
