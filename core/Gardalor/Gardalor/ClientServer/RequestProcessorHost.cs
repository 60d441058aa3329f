using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// The server's request host: it answers native requests (POSTed to RequestSerializer.RequestPath)
    /// with the [RequestProcessorRegInfo] processor of the request's type, other paths with the
    /// [RawRequestProcessorRegInfo] processor of that RequestName or the XmlQueryProcessor of that query.
    /// A processor is created for each request. Before it runs, the host refuses a request that needs
    /// authentication but names no user (nor the system account), one that needs the configuration
    /// while there is none, and one that needs a licence while no licence is in force (a raw processor
    /// answers its refusal in its own way).
    /// </summary>
    public class RequestProcessorHost
    {
        private static readonly Type[] NativeProcessorBases =
            { typeof(RequestProcessor<>), typeof(StreamedRequestProcessor<,>), typeof(SingleObjectRequestProcessor<,>) };

        private readonly ServiceContainer _services;
        private readonly IMcLogger _logger;
        private readonly Dictionary<Type, Type> _nativeProcessors = new Dictionary<Type, Type>();
        private readonly Dictionary<string, RawRequestProcessorRegInfoAttribute> _rawProcessors =
            new Dictionary<string, RawRequestProcessorRegInfoAttribute>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, Type> _queryProcessors = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The client behind a request's connection when the listener takes it from another one (null: the connection's own end).</summary>
        public Func<IPEndPoint, IPEndPoint> ClientOf { get; set; }

        public RequestProcessorHost(ServiceContainer services, IEnumerable<Type> processorTypes)
        {
            _services = services;
            _logger = LoggerFactory.GetLogger("RequestHost");
            foreach (Type type in processorTypes)
            {
                var rawInfo = type.GetCustomAttribute<RawRequestProcessorRegInfoAttribute>();
                if (rawInfo != null)
                {
                    _rawProcessors[rawInfo.RequestName] = rawInfo;
                }
                else if (typeof(XmlQueryProcessor).IsAssignableFrom(type))
                {
                    _queryProcessors[XmlQueryProcessor.GetQueryName(type)] = type;
                }
                else if (type.GetCustomAttribute<RequestProcessorRegInfoAttribute>() != null)
                {
                    Type requestType = GetRequestType(type);
                    if (requestType != null)
                    {
                        _nativeProcessors[requestType] = type;
                    }
                }
            }
        }

        public IEnumerable<Type> RequestTypes
        {
            get { return _nativeProcessors.Keys; }
        }

        public IEnumerable<string> RawRequestNames
        {
            get { return _rawProcessors.Keys; }
        }

        public IEnumerable<string> QueryNames
        {
            get { return _queryProcessors.Keys; }
        }

        /// <summary>Answers one HTTP request.</summary>
        public void ProcessHttpRequest(HttpListenerContext listenerContext)
        {
            string path = listenerContext.Request.Url.AbsolutePath;
            if (path.Equals(RequestSerializer.RequestPath, StringComparison.OrdinalIgnoreCase))
            {
                ProcessNativeHttpRequest(listenerContext);
                return;
            }
            string name = path.Trim('/').Split('/')[0];
            var context = new RawRequestContext(listenerContext);
            try
            {
                RawRequestProcessorRegInfoAttribute rawInfo;
                Type queryType;
                if (_rawProcessors.TryGetValue(name, out rawInfo))
                {
                    ProcessRawRequest(context, rawInfo);
                }
                else if (_queryProcessors.TryGetValue(name, out queryType))
                {
                    ProcessXmlQuery(context, name, queryType);
                }
                else
                {
                    AnswerError(context.Response, HttpStatusCode.NotFound, "No processor for " + path);
                }
            }
            catch (Exception ex)
            {
                Log(ex, "Request " + context.Request.GetRequestInfo());
                AnswerError(context.Response, StatusOf(ex), ex.Message);
            }
            finally
            {
                context.Response.Close();
            }
        }

        /// <summary>
        /// Runs the processor of the request's type; every object it answers goes to send. A refusal or
        /// failure is thrown.
        /// </summary>
        public void ProcessNativeRequest(Request request, ClientRequestData clientData, Action<object> send)
        {
            Type processorType = FindNativeProcessor(request.GetType());
            if (processorType == null)
            {
                throw new ServerRequestErrorException("The server has no processor for " + request.GetType().Name);
            }
            var regInfo = processorType.GetCustomAttribute<RequestProcessorRegInfoAttribute>();
            if (regInfo.NeedConfig)
            {
                CheckConfig();
            }
            User user = CheckAuthentication(request.AuthInfo, regInfo.NeedAuth);
            if (regInfo.NeedLicense)
            {
                CheckLicense();
            }
            var processor = (ServerRequestProcessor)_services.CreateInstance(processorType);
            processor.Run(request, user, clientData, send);
        }

        private void ProcessNativeHttpRequest(HttpListenerContext listenerContext)
        {
            HttpListenerResponse response = listenerContext.Response;
            response.ContentType = "application/json; charset=utf-8";
            response.SendChunked = true;
            Action<object> send = value =>
            {
                byte[] line = Encoding.UTF8.GetBytes(RequestSerializer.Serialize(value) + "\n");
                response.OutputStream.Write(line, 0, line.Length);
                response.OutputStream.Flush();
            };
            try
            {
                string body;
                using (var reader = new StreamReader(listenerContext.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                var request = RequestSerializer.Deserialize(body) as Request;
                if (request == null)
                {
                    throw new ServerRequestErrorException("The body is no request");
                }
                IPEndPoint client = ClientOf?.Invoke(listenerContext.Request.RemoteEndPoint) ?? listenerContext.Request.RemoteEndPoint;
                var clientData = new ClientRequestData(request.AuthInfo == null ? null : request.AuthInfo.UserName,
                    client.Address.ToString(), listenerContext.Request.LocalEndPoint.ToString());
                ProcessNativeRequest(request, clientData, send);
            }
            catch (Exception ex) when (!(ex is HttpListenerException))
            {
                Log(ex, "Native request from " + listenerContext.Request.RemoteEndPoint);
                try
                {
                    send(Transmittable(ex));
                }
                catch (Exception)
                {
                }
            }
            catch (HttpListenerException ex)
            {
                _logger.LogInfoException(ex, "The client of a native request went away");
            }
            finally
            {
                try
                {
                    response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void ProcessRawRequest(RawRequestContext context, RawRequestProcessorRegInfoAttribute rawInfo)
        {
            AuthInfo authInfo = ReadCredentials(context.Request);
            var processor = (HttpHandlerBase)_services.CreateInstance(rawInfo.RequestProcessorType);
            User user;
            try
            {
                user = CheckAuthentication(authInfo, rawInfo.NeedAuth);
                if (rawInfo.NeedLicense)
                {
                    CheckLicense();
                }
            }
            catch (Exception ex) when (ex is ServerNotAuthentificatedException || ex is ServerLicenseException)
            {
                Log(ex, "Request " + context.Request.GetRequestInfo());
                processor.Refuse(context, StatusOf(ex), ex.Message);
                return;
            }
            processor.Handle(context, authInfo, user);
        }

        private void ProcessXmlQuery(RawRequestContext context, string queryName, Type queryType)
        {
            var processor = (XmlQueryProcessor)_services.CreateInstance(queryType, queryName);
            CheckAuthentication(ReadCredentials(context.Request), processor.NeedAuth);
            XmlQueryResult result;
            try
            {
                result = processor.ProcessXmlQuery(new XmlQueryProcessor.QueryParameters(context.Request.Parameters));
            }
            catch (GardalorException ex)
            {
                result = new XmlQueryResult(queryName, false, ex.Message, null);
            }
            byte[] data = Encoding.UTF8.GetBytes(result.ToXml());
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.SetContentLength(data.Length);
            context.Response.GetOutputStream().Write(data, 0, data.Length);
        }

        /// <summary>HTTP basic authorization, else the login and password parameters.</summary>
        private static AuthInfo ReadCredentials(RawHttpRequest request)
        {
            string authorization = request.Headers["Authorization"];
            if (authorization != null && authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                string decoded = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                int colon = decoded.IndexOf(':');
                if (colon >= 0)
                {
                    return AuthInfo.CreateFromStrings(decoded.Substring(0, colon), decoded.Substring(colon + 1));
                }
            }
            string login = request.Parameters["login"];
            return login == null ? null : AuthInfo.CreateFromStrings(login, request.Parameters["password"] ?? string.Empty);
        }

        /// <summary>The user the credentials name; refuses when authentication is needed and they name neither a user nor the system account.</summary>
        private User CheckAuthentication(AuthInfo authInfo, bool needAuth)
        {
            var authorizator = TryGetService<IAuthorizator>();
            User user = null;
            bool superUser = false;
            if (authorizator != null && authInfo != null)
            {
                try
                {
                    user = authorizator.TryGetAuthenticatedUser(authInfo);
                    superUser = user == null && authorizator.AuthenticateSuperUser(authInfo);
                }
                catch (CommonConfigNotFoundException)
                {
                }
            }
            if (needAuth && user == null && !superUser)
            {
                throw new ServerNotAuthentificatedException("Incorrect login or password");
            }
            return user;
        }

        private void CheckConfig()
        {
            try
            {
                var configReader = TryGetService<ICommonConfigReader>();
                if (configReader == null || configReader.GetCommonConfig() == null)
                {
                    throw new ServerNotConfiguredException("The server is not configured");
                }
            }
            catch (CommonConfigNotFoundException)
            {
                throw new ServerNotConfiguredException("The server is not configured");
            }
        }

        private void CheckLicense()
        {
            if (!LicenseCheckHelper.IsLicenseInForce(TryGetService<ILicenseParametersReader>()))
            {
                throw new ServerLicenseException("The server has no licence for this request");
            }
        }

        private T TryGetService<T>() where T : class
        {
            try
            {
                return _services.GetService<T>();
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        private Type FindNativeProcessor(Type requestType)
        {
            for (Type type = requestType; type != null; type = type.BaseType)
            {
                Type processorType;
                if (_nativeProcessors.TryGetValue(type, out processorType))
                {
                    return processorType;
                }
            }
            return null;
        }

        private static Type GetRequestType(Type processorType)
        {
            for (Type type = processorType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && NativeProcessorBases.Contains(type.GetGenericTypeDefinition()))
                {
                    return type.GetGenericArguments()[0];
                }
            }
            return null;
        }

        /// <summary>The exception itself when the client can rebuild it, else a ServerRequestErrorException with its message.</summary>
        private static Exception Transmittable(Exception exception)
        {
            ConstructorInfo serializationConstructor = exception.GetType().GetConstructor(
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
                new[] { typeof(SerializationInfo), typeof(StreamingContext) }, null);
            return serializationConstructor != null ? exception : new ServerRequestErrorException(exception.Message);
        }

        /// <summary>A refused request (credentials, rights, licence, configuration) is logged as information, a failure as an error.</summary>
        private void Log(Exception exception, string request)
        {
            HttpStatusCode status = StatusOf(exception);
            if (status == HttpStatusCode.Unauthorized || status == HttpStatusCode.Forbidden || exception is ServerNotConfiguredException)
            {
                _logger.LogInfo(request + " refused: " + exception.Message);
            }
            else
            {
                _logger.LogException(exception, request + " failed");
            }
        }

        private static HttpStatusCode StatusOf(Exception exception)
        {
            if (exception is ServerNotAuthentificatedException)
            {
                return HttpStatusCode.Unauthorized;
            }
            if (exception is ServerLicenseException || exception is ServerAccessDeniedException)
            {
                return HttpStatusCode.Forbidden;
            }
            if (exception is ServerRequestErrorException)
            {
                return HttpStatusCode.BadRequest;
            }
            return HttpStatusCode.InternalServerError;
        }

        private static void AnswerError(RawHttpResponse response, HttpStatusCode statusCode, string message)
        {
            if (response.IsStarted)
            {
                return;
            }
            byte[] data = Encoding.UTF8.GetBytes(message ?? string.Empty);
            response.StatusCode = (int)statusCode;
            response.ContentType = "text/plain; charset=utf-8";
            response.SetContentLength(data.Length);
            response.GetOutputStream().Write(data, 0, data.Length);
        }
    }
}
