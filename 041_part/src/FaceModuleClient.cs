/*
 * Wraps a face-module REST API for one module and one external system: counting, paging, looking
 * up, adding, updating and deleting face records. Every URL is built by appending "api/faces" to
 * the stored base URL, with the module name as a query parameter. List and lookup calls also
 * filter on the external system id, so only that system's faces are seen. JSON replies become
 * FacesPortion or DetailedFaceDescription objects, and PersonMapper converts them to and from Face
 * and Person. Each method sends its failures through the same ExceptionWrapper catch block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;

using Newtonsoft.Json;
using ExternalSystemDataSync.Rest.JsonObjects;

class FaceModuleClient
{
    /// <summary>
    /// Sent as the module query parameter on every request.
    /// </summary>
    private readonly string _module;
    private readonly HttpClient _client;
    /// <summary>
    /// Joined to "api/..." with no separator, so it must end with "/" for the paths to form.
    /// </summary>
    private readonly string _apiUrl;
    /// <summary>
    /// Written with the "D" format (hyphenated, no braces) into the external_sys_id filters.
    /// </summary>
    private readonly Guid _externalSystemId;

    /// <summary>
    /// The HttpClient comes from the caller, and this class never disposes it.
    /// </summary>
    public FaceModuleClient(string module, string apiUrl, Guid externalSystemId, HttpClient httpClient)
    {
        _module = module;
        _client = httpClient;
        _apiUrl = apiUrl;
        _externalSystemId = externalSystemId;
    }

    public async Task<int> GetFacesCountAsync()
    {
        try
        {
            // Asks for a page of at most one face, since only the TotalCount field of the reply is
            // used.
            var url = string.Format("{0}api/faces?offset=0&portion=1&module={1}&filter=external_sys_id='{2:D}'",
                _apiUrl, _module, _externalSystemId);

            var responseJson = await _client.GetStringAsync(url);
            FacesPortion facesPortion = JsonConvert.DeserializeObject<FacesPortion>(responseJson);

            return facesPortion.TotalCount;
        }
        catch (Exception e)
        {
            // Exceptions that ShouldRethrow accepts go up unchanged, keeping their type and stack.
            // Any other exception is wrapped with a message naming the module.
            if (ExceptionWrapper.ShouldRethrow(e))
            {
                throw;
            }
            throw ExceptionWrapper.Wrap(e,
                "An error occured while get faces count from face module API=" + _module + ".");
        }
    }

    /// <summary>
    /// Returns one page of this external system's faces, each converted by PersonMapper. The page
    /// size is whatever the server returns for the given offset and portion.
    /// </summary>
    public async Task<IEnumerable<Face>> GetFacesAsync(int offset, int portion)
    {
        try
        {
            List<Face> faces = new List<Face>();

            var requestUrl = string.Format("{0}api/faces?offset={1}&portion={2}&module={3}&filter=external_sys_id='{4:D}'",
                _apiUrl, offset, portion, _module, _externalSystemId);

            string responseJson = await _client.GetStringAsync(requestUrl);
            FacesPortion facesPortion = JsonConvert.DeserializeObject<FacesPortion>(responseJson);

            foreach (var facesDescription in facesPortion.Faces)
            {
                Face description = PersonMapper.Convert(facesDescription);
                faces.Add(description);
            }

            return faces;
        }
        catch (Exception e)
        {
            if (ExceptionWrapper.ShouldRethrow(e))
            {
                throw;
            }
            throw ExceptionWrapper.Wrap(e,
                "An error occured while get faces from face module API=" + _module);
        }
    }

    public async Task<Person> GetFaceByExternalIdAsync(string externalPersonId)
    {
        try
        {
            // Single quotes are doubled so the id stays inside the quoted filter literal. The
            // result is then percent-escaped for the query string. For example, O'Neil becomes
            // O''Neil and then O%27%27Neil.
            var escapedPersonId = externalPersonId == null ? null : Uri.EscapeDataString(externalPersonId.Replace("'", "''"));
            var filter = string.Format("filter=external_id='{0}' AND external_sys_id='{1:D}'", escapedPersonId, _externalSystemId);
            var facesJson = await _client.GetStringAsync(_apiUrl + "api/faces?module=" + _module + "&" + filter);

            FacesPortion facesPortion = JsonConvert.DeserializeObject<FacesPortion>(facesJson);

            // If nothing matches, the method returns null instead of throwing, so callers must
            // check for null.
            if (facesPortion.TotalCount < 1)
            {
                return null;
            }

            // When several faces match, only the first is fetched. The list reply carries the id,
            // and the detail call fetches the full description by that id.
            var url = _apiUrl  + "api/faces/" + facesPortion.Faces.First().Id + "?module=" + _module;
            var detailedFaceJson = await _client.GetStringAsync(url);

            // An empty detail body becomes a RecoverableSyncException, which then passes through
            // the same catch block as other errors.
            if (string.IsNullOrEmpty(detailedFaceJson))
            {
                throw new RecoverableSyncException("An error occured while get detailed face description from face module API=" +
                    _module + "Person external ID=" + externalPersonId);
            }

            DetailedFaceDescription face = JsonConvert.DeserializeObject<DetailedFaceDescription>(detailedFaceJson);

            return PersonMapper.Convert(face);
        }
        catch(Exception e)
        {
            if (ExceptionWrapper.ShouldRethrow(e))
            {
                throw;
            }
            throw ExceptionWrapper.Wrap(e,
                "An error occured while get face with photo from face module API=" + _module   + "Person external ID=" + externalPersonId);
        }
    }

    /// <summary>
    /// Creates a face from a Person, then checks that the server's echoed ExternalId matches the
    /// one that was sent.
    /// </summary>
    public async Task AddFaceAsync(Person faceDescription)
    {
        try
        {
            string personFullName = faceDescription.SecondName + " " + faceDescription.FirstName + " " + faceDescription.Patronymic;

            // A person without a photo is rejected before any request is sent.
            if (faceDescription.Photo == null)
            {
                throw new ArgumentNullException("Person(" + personFullName + ") doesn't contain photo");
            }

            DetailedFaceDescription face = PersonMapper.Convert(faceDescription);

            StringContent content = new StringContent(JsonConvert.SerializeObject(face),
              System.Text.Encoding.UTF8, "application/json");

            var url = _apiUrl + "api/faces?module=" + _module;

            HttpResponseMessage response = await _client.PostAsync(url, content);

            // Any status other than 200, including other 2xx codes, counts as failure, and the
            // error body goes into the message.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                string errorResponse = await ErrorReader.ReadErrorAsync(response);
                throw new RecoverableSyncException("Add person error: (" + errorResponse + ")");
            }
            else
            {
                string addedPerson = await response.Content.ReadAsStringAsync();

                // A 200 reply whose ExternalId differs from the mapped value is still treated as a
                // failed add.
                if (JsonConvert.DeserializeObject<DetailedFaceDescription>(addedPerson).ExternalId != face.ExternalId)
                {
                    throw new RecoverableSyncException("Add person error. Validate result.");
                }
            }
        }
        catch (Exception e)
        {
            if (ExceptionWrapper.ShouldRethrow(e))
            {
                throw;
            }
            throw ExceptionWrapper.Wrap(e,
                "An error occured while add face face from face module API=" + _module + "." +
                "\nPerson: " + faceDescription.SecondName + " " + faceDescription.FirstName + " " + faceDescription.Patronymic +
                ", External ID=" + faceDescription.ExternalPersonId + "\n");
        }
    }

    public async Task UpdateFaceAsync(Person faceDescription)
    {
        try
        {
            // The target face is chosen by the Person's Id, not by its external id.
            var url = string.Format("{0}api/faces/{1:D}?module={2}", _apiUrl, faceDescription.Id, _module);

            DetailedFaceDescription face = PersonMapper.Convert(faceDescription);

            StringContent content = new StringContent(JsonConvert.SerializeObject(face),
                System.Text.Encoding.UTF8, "application/json");

            HttpResponseMessage response = await _client.PutAsync(url, content);

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                string errorResponse = await ErrorReader.ReadErrorAsync(response);
                throw new RecoverableSyncException("Update person error: (" + errorResponse + ")");
            }
            else
            {
                string updatedPerson = await response.Content.ReadAsStringAsync();

                // A successful update must echo back the same Id that was sent in the body.
                if (JsonConvert.DeserializeObject<DetailedFaceDescription>(updatedPerson).Id != face.Id)
                {
                    throw new RecoverableSyncException("Update person error. Validate result.");
                }
            }
        }
        catch (Exception e)
        {
            if (ExceptionWrapper.ShouldRethrow(e))
            {
                throw;
            }
            throw ExceptionWrapper.Wrap(e,
                "An error occured while update face from face module API=" + _module + "." +
                "\nPerson: " + faceDescription.SecondName + " " + faceDescription.FirstName + " " + faceDescription.Patronymic +
                ", External ID=" + faceDescription.ExternalPersonId + "\n");
        }
    }

    /// <summary>
    /// Removes a face by its module-side id. Any status other than 200 counts as failure, and the
    /// reply body is not read on success.
    /// </summary>
    public async Task DeleteFaceAsync(Guid id)
    {
        try
        {
            string url = string.Format("{0}api/faces/{1:D}?module={2}", _apiUrl, id, _module);

            HttpResponseMessage response = await _client.DeleteAsync(url);

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                string errorResponse = await ErrorReader.ReadErrorAsync(response);
                throw new RecoverableSyncException("Delete person error: (" + errorResponse + ")");
            }
        }
        catch (Exception e)
        {
            if (ExceptionWrapper.ShouldRethrow(e))
            {
                throw;
            }
            throw ExceptionWrapper.Wrap(e,
                "An error occured while delete face from face module API=" + _module + ".");
        }
    }
}
