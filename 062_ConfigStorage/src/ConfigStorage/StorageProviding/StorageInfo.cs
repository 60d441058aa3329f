/*
 * Holds the config storage's id, address and credentials in a form that can be serialized and read
 * back. The constructor stores the full ServerLocation and also copies its HTTP and external HTTP
 * URLs into separate string fields. Because of those copies, a stream that carries the strings but
 * no location can still be read: after deserialization, the missing location is rebuilt from them
 * with derived HTTPS URLs.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.Network;
using Gardalor.Util;
using ConfigStorage.Common;
using ConfigStorage.Requests;
using Localization;
using System.Runtime.Serialization;

namespace ConfigStorage.StorageProviding
{
    [Serializable]
    [GardalorSerializable]
    public class StorageInfo
    {
        /// <summary>
        /// OptionalField lets a stream that lacks this field deserialize without error; the field
        /// then keeps its default value.
        /// </summary>
        [OptionalField]
        private readonly Guid _storageId;
        [OptionalField]
        private readonly string _storageUrl;
        [OptionalField]
        private readonly string _externalStorageUrl;
        [OptionalField]
        private readonly AuthInfo _storageAuthInfo;
        [OptionalField]
        private ServerLocation _storageLocation;

        public StorageInfo(AuthInfo storageAuthInfo, ServerLocation storageLocation, Guid storageId)
        {
            _storageAuthInfo = storageAuthInfo;
            // These string copies are what OnDeserializedMethod falls back on when the location
            // itself is absent from the stream.
            _storageUrl = storageLocation.HttpUrl;
            _externalStorageUrl = storageLocation.HttpExternalUrl;
            _storageLocation = storageLocation;
            _storageId = storageId;
        }

        public Guid StorageId => _storageId;

        [Obsolete("Используйте StorageLocation для получения HTTP и HTTPS адреса хранилища")]
        public string StorageUrl => _storageUrl;

        public ServerLocation StorageLocation => _storageLocation;
        public AuthInfo StorageAuthInfo => _storageAuthInfo;

        /// <summary>
        /// Runs after all fields are filled. A null location is rebuilt by reducing each stored URL
        /// to its host, building an HTTPS URL for that host with the default scheme, and combining
        /// the four URLs into a new ServerLocation.
        /// </summary>
        [OnDeserialized]
        private void OnDeserializedMethod(StreamingContext context)
        {
            if (_storageLocation == null)
            {
                var httpHost = UrlHelper.GetHostFromUrl(_storageUrl);
                var httpExternalHost = UrlHelper.GetHostFromUrl(_externalStorageUrl);
                var httpsUrl = INetworkHelper.BuildUrlWithProtocol(httpHost, INetworkHelper.DefaultScheme, NetworkProtocol.Https);
                var httpsExternalUrl = INetworkHelper.BuildUrlWithProtocol(httpExternalHost, INetworkHelper.DefaultScheme, NetworkProtocol.Https);
                _storageLocation = new ServerLocation(_storageUrl, httpsUrl, _externalStorageUrl, httpsExternalUrl);
            }
        }

        /// <summary>
        /// Shared placeholder with empty credentials, empty URLs and Guid.Empty. StorageService
        /// returns it when the saved data cannot be read.
        /// </summary>
        public static StorageInfo Empty { get; } = new StorageInfo(
            AuthInfo.CreateFromStrings(string.Empty, string.Empty),
            new ServerLocation(string.Empty, string.Empty), Guid.Empty);
    }
}
