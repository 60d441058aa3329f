/*
 * Wraps the Orion Pro SOAP service as a source of persons and groups (companies) for external
 * synchronization. The only way to get an instance is ConnectAsync: it builds a client whose
 * binding depends on the URL scheme, then logs in and keeps the returned token, which every later
 * query sends. Each query checks the response's Success flag and turns network and timeout
 * failures into ExternalSystemConnectionException and other failures into ExternalSystemException.
 * Found persons and companies are converted into description objects that carry the
 * synchronization id given at connect time.
 */
using Gardalor;
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Common;
using OrionWsdlService;
using OrionPlugin.FaceSync.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

internal class OrionFaceProvider : IDisposable, IExternalFaceProvider
{
  /// <summary>
  /// Applied to all four binding timeouts (open, send, receive, close), so each phase may take up
  /// to 60 seconds.
  /// </summary>
  private const int TimeoutMilliseconds = 60000;
  /// <summary>
  /// Largest reply accepted, in bytes (16 × 1024 × 1024); a reply larger than this fails on receive
  /// and is reported as a communication error.
  /// </summary>
  private const int MaxReceivedMessageSize = 16777216;
  private readonly OrionProClient _orionClient;
  private readonly Guid _synchronizationId;
  /// <summary>
  /// Set by LoginAsync during ConnectAsync and sent with every query; it stays null until the login
  /// succeeds.
  /// </summary>
  private string _loginToken;
  private bool _disposed;
  /// <summary>
  /// Falls back to an empty string when the localized text is null, so converters never receive
  /// null.
  /// </summary>
  private readonly string _additionalInfo = Localization.Strings.ExternalSystemDataSync.Orion.SynchronizationAdditionalInfo ?? "";

  /// <summary>
  /// Private, so callers must go through ConnectAsync, which guarantees a login has been tried
  /// before the instance is returned.
  /// </summary>
  private OrionFaceProvider(OrionProClient orionClient, Guid synchronizationId)
  {
    this._orionClient = orionClient;
    this._synchronizationId = synchronizationId;
  }

  public void Dispose()
  {
    // The flag is set before closing, so a second call returns at once even if the first one
    // threw.
    if (this._disposed)
      return;
    this._disposed = true;
    try
    {
      this._orionClient.Close();
    }
    catch (Exception)
    {
      // Close can throw when the channel is faulted; Abort then tears it down without a graceful
      // close, and the original exception is still passed on.
      this._orionClient.Abort();
      throw;
    }
  }

  public static async Task<IExternalFaceProvider> ConnectAsync(
    OrionSettings settings,
    Guid synchronizationId)
  {
    OrionProClient client = OrionFaceProvider.CreateOrionClient(settings.GetUrl());
    OrionFaceProvider provider = new OrionFaceProvider(client, synchronizationId);
    // If login throws, the provider is not returned and its client is not disposed here.
    await provider.LoginAsync(settings.Login, settings.Password);
    return provider;
  }

  private static OrionProClient CreateOrionClient(string integrationModuleUrl)
  {
    HttpBindingBase binding = OrionFaceProvider.CreateBinding(integrationModuleUrl);
    // The SOAP endpoint sits under a fixed path appended to the configured module URL, so that URL
    // must not end with the path itself.
    EndpointAddress address = new EndpointAddress(integrationModuleUrl + "/soap/IOrionPro");
    return new OrionProClient(binding, address);
  }

  private static HttpBindingBase CreateBinding(
    string url)
  {
    HttpBindingBase httpBindingBase = url.Contains("https://") ? (HttpBindingBase) new BasicHttpsBinding()
    {
      Security = {
        Mode = BasicHttpsSecurityMode.Transport
      }
    } : (HttpBindingBase) new BasicHttpBinding(BasicHttpSecurityMode.None);
    TimeSpan timeout = TimeSpan.FromMilliseconds(TimeoutMilliseconds);
    httpBindingBase.OpenTimeout = timeout;
    httpBindingBase.ReceiveTimeout = timeout;
    httpBindingBase.SendTimeout = timeout;
    httpBindingBase.CloseTimeout = timeout;
    httpBindingBase.MaxReceivedMessageSize = MaxReceivedMessageSize;
    return httpBindingBase;
  }

  public async Task<int> GetPersonsCountAsync()
  {
    try
    {
      GetPersonsCountResponse response = await this._orionClient.GetPersonsCountAsync(this._loginToken);
      // The error text joins the formatted ServiceError with its Description and
      // InnerExceptionMessage, separated by colons.
      if (!response.@return.Success)
        throw new ExternalSystemException("An error occured while try to get persons count from Orion Pro: " + string.Format("{0}:", response.@return.ServiceError) + response.@return.ServiceError.Description + ":" + response.@return.ServiceError.InnerExceptionMessage);
      return response.@return.OperationResult;
    }
    catch (Exception ex)
    {
      // Errors already raised for a failed response pass through unchanged instead of being
      // wrapped a second time.
      if (ex is ExternalSystemException)
        throw;
      // Only communication failures and timeouts count as connection problems; anything else
      // becomes a general external system error.
      if (!(ex is CommunicationException) && !(ex is TimeoutException))
        throw new ExternalSystemException("An exception occured while try to get persons count from Orion Pro: " + ex.Message, ex);
      throw new ExternalSystemConnectionException("An exception occured while try to get persons count from Orion Pro: " + ex.Message, ex);
    }
  }

  public async Task<IEnumerable<ExternalPersonDescription>> GetPersonsAsync(
    int offset,
    int portionSize)
  {
    try
    {
      // offset and portionSize are passed to the service, so paging happens on the server side,
      // unlike GetGroupsAsync.
      GetPersonsResponse response = await this._orionClient.GetPersonsAsync(true, offset, portionSize, new string[0], false, false, this._loginToken);
      if (!response.@return.Success)
        throw new ExternalSystemException("An error occured while try to get person portion from Orion Pro: " + string.Format("{0}:", response.@return.ServiceError) + response.@return.ServiceError.Description + ":" + response.@return.ServiceError.InnerExceptionMessage);
      // Dismissed persons are dropped after the page is fetched, so a page can be short: with
      // portionSize 100 and 3 dismissed persons in it, 97 descriptions come back.
      return !response.@return.OperationResult.Any<TPersonData>() ? new List<ExternalPersonDescription>() : response.@return.OperationResult.ToList<TPersonData>().Where<TPersonData>(personData => !personData.IsDismissed).ToList<TPersonData>().ConvertAll<ExternalPersonDescription>(new Converter<TPersonData, ExternalPersonDescription>(this.ConvertPerson));
    }
    catch (Exception ex)
    {
      if (ex is ExternalSystemException)
        throw;
      if (!(ex is CommunicationException) && !(ex is TimeoutException))
        throw new ExternalSystemException("An exception occured while try to get person portion from Orion Pro: " + ex.Message, ex);
      throw new ExternalSystemConnectionException("An exception occured while try to get person portion from Orion Pro: " + ex.Message, ex);
    }
  }

  public async Task<ExternalPersonDescriptionWithPhoto> FindPersonWithPhotoByIdAsync(
    string orionIdString)
  {
    try
    {
      // A non-numeric id makes Convert throw FormatException, which the catch below reports as an
      // ExternalSystemException.
      int orionId = Convert.ToInt32(orionIdString);
      GetPersonByIdResponse response = await this._orionClient.GetPersonByIdAsync(orionId, false, this._loginToken);
      if (!response.@return.Success)
        throw new ExternalSystemException("An error occured while try to get person data. External ID = " + orionIdString + " " + string.Format("{0}:", response.@return.ServiceError) + response.@return.ServiceError.Description + ":" + response.@return.ServiceError.InnerExceptionMessage);
      // A missing person is not an error; null tells the caller nothing was found.
      if (response.@return.OperationResult == null)
        return null;
      TPersonData operationResult = response.@return.OperationResult;
      // A dismissed person is treated the same as one that does not exist and also yields null.
      return operationResult.IsDismissed ? null : _mn9j4R4nrdVsdBzyt7wic27fBdP.ConvertToPersonFaceWithPhoto(operationResult, this._synchronizationId, this._additionalInfo);
    }
    catch (Exception ex)
    {
      if (ex is ExternalSystemException)
        throw;
      if (!(ex is CommunicationException) && !(ex is TimeoutException))
        throw new ExternalSystemException("An error occured while try to get person data with photo. External ID = " + orionIdString, ex);
      throw new ExternalSystemConnectionException("An error occured while try to get person data with photo. External ID = " + orionIdString, ex);
    }
  }

  public async Task<int> GetGroupsCountAsync()
  {
    try
    {
      GetCompaniesResponse response = await this._orionClient.GetCompaniesAsync(false, false, this._loginToken);
      if (!response.@return.Success)
        throw new ExternalSystemException("An error occured while try to get companies count from Orion Pro " + string.Format("{0}:", response.@return.ServiceError) + response.@return.ServiceError.Description + ":" + response.@return.ServiceError.InnerExceptionMessage);
      // The count is the length of the full company list, which matches what GetGroupsAsync pages
      // over.
      return response.@return.OperationResult.Length;
    }
    catch (Exception ex)
    {
      if (ex is ExternalSystemException)
        throw;
      if (!(ex is CommunicationException) && !(ex is TimeoutException))
        throw new ExternalSystemException("An exception occured while try to get Groups count from Orion Pro", ex);
      throw new ExternalSystemConnectionException("An exception occured while try to get Groups count from Orion Pro", ex);
    }
  }

  public async Task<IEnumerable<ExternalGroupDescription>> GetGroupsAsync(
    int offset,
    int portionSize)
  {
    try
    {
      // The service call takes no paging arguments, so every call reads all companies and the
      // page from offset is cut from them here.
      GetCompaniesResponse response = await this._orionClient.GetCompaniesAsync(false, false, this._loginToken);
      if (!response.@return.Success)
        throw new ExternalSystemException("An error occured while try to get companies from Orion Pro" + string.Format("{0}:", response.@return.ServiceError) + response.@return.ServiceError.Description + ":" + response.@return.ServiceError.InnerExceptionMessage);
      // Paging is done in memory: with 250 companies, offset 200 and portionSize 100 give 50
      // groups, and an offset past the end gives an empty list.
      return !response.@return.OperationResult.Any<TCompany>() ? new List<ExternalGroupDescription>() : response.@return.OperationResult.Skip<TCompany>(offset).Take<TCompany>(portionSize).ToList<TCompany>().ConvertAll<ExternalGroupDescription>(new Converter<TCompany, ExternalGroupDescription>(this.ConvertGroup));
    }
    catch (Exception ex)
    {
      if (ex is ExternalSystemException)
        throw;
      if (!(ex is CommunicationException) && !(ex is TimeoutException))
        throw new ExternalSystemException("An exception occured while try to get companies from Orion Pro", ex);
      throw new ExternalSystemConnectionException("An exception occured while try to get companies from Orion Pro", ex);
    }
  }

  public async Task<ExternalGroupDescriptionWithColor> FindGroupByIdAsync(
    string externalId)
  {
    try
    {
      int id = Convert.ToInt32(externalId);
      GetCompanyByIdResponse response = await this._orionClient.GetCompanyByIdAsync(id, false, false, this._loginToken);
      if (!response.@return.Success)
        throw new ExternalSystemException("An error occured while try to get company from Orion Pro. External ID = " + externalId + " " + string.Format("{0}:", response.@return.ServiceError) + response.@return.ServiceError.Description + ":" + response.@return.ServiceError.InnerExceptionMessage);
      // As with persons, a missing company yields null rather than an exception.
      return response.@return.OperationResult == null ? null : _S5D2n7VBL89kP3quFaoLoJhZ5Vl.ConvertToPersonGroupWithColor(response.@return.OperationResult, this._synchronizationId);
    }
    catch (Exception ex)
    {
      if (ex is ExternalSystemException)
        throw;
      if (!(ex is CommunicationException) && !(ex is TimeoutException))
        throw new ExternalSystemException("An error occured while try to get company from Orion Pro. External ID = " + externalId, ex);
      throw new ExternalSystemConnectionException("An error occured while try to get company from Orion Pro. External ID = " + externalId, ex);
    }
  }

  private async Task LoginAsync(string login, string password)
  {
    // The password goes through MD5Helper.MD5Hash first, and only that result is sent to the
    // service.
    string passwordHash = MD5Helper.MD5Hash(password);
    try
    {
      GetLoginTokenResponse response = await this._orionClient.GetLoginTokenAsync(login, passwordHash);
      // A rejected login is reported as a connection error, the same type as an unreachable
      // server.
      if (!response.@return.Success)
        throw new ExternalSystemConnectionException("An error occured while try to connect to Orion Pro integration module");
      this._loginToken = response.@return.OperationResult;
    }
    catch (Exception ex)
    {
      if (ex is ExternalSystemConnectionException)
        throw;
      // Here only CommunicationException is mapped to a connection error; any other exception,
      // including a TimeoutException, becomes an ExternalSystemException.
      if (!(ex is CommunicationException))
        throw new ExternalSystemException("An exception occured while try to connect to Orion Pro integration module", ex);
      throw new ExternalSystemConnectionException("An exception occured while try to connect to Orion Pro integration module", ex);
    }
  }

  /// <summary>
  /// Used as a Converter in GetPersonsAsync so each converted person carries this provider's
  /// synchronization id and additional info.
  /// </summary>
  private ExternalPersonDescription ConvertPerson(TPersonData personData)
  {
    return _mn9j4R4nrdVsdBzyt7wic27fBdP.ConvertToPersonFace(personData, this._synchronizationId, this._additionalInfo);
  }

  /// <summary>
  /// Used as a Converter in GetGroupsAsync so each converted group carries this provider's
  /// synchronization id.
  /// </summary>
  private ExternalGroupDescription ConvertGroup(TCompany company)
  {
    return _S5D2n7VBL89kP3quFaoLoJhZ5Vl.ConvertToPersonGroup(company, this._synchronizationId);
  }
}
