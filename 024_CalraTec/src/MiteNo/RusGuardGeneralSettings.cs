/*
 * Connection settings for the plugin: server location, user name and password, with starting
 * values set in the constructor. Equals compares all three strings for an exact match.
 */
namespace MiteNo
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Основные настройки плагина
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    internal class RusGuardGeneralSettings : IEquatable<RusGuardGeneralSettings>
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public RusGuardGeneralSettings()
        {
            // The constructor supplies these values only for new instances. Deserialization does
            // not run it.
            _serverPath = "127.0.0.1";
            _userName = "Admin";
            _password = string.Empty;
        }

        /// <summary>
        /// A field missing from older stored data deserializes as null rather than taking the
        /// constructor's value.
        /// </summary>
        [OptionalField] private string _serverPath;
        [OptionalField] private string _userName;
        [OptionalField] private string _password;

        /// <summary>
        /// Путь к серверу RusGuard в локальной сети
        /// </summary>
        public string ServerPath
        {
            get => _serverPath;
            set => _serverPath = value;
        }

        /// <summary>
        /// Имя пользователя для аутентификации
        /// </summary>
        public string UserName
        {
            get => _userName;
            set => _userName = value;
        }

        /// <summary>
        /// Пароль
        /// </summary>
        public string Password
        {
            get => _password;
            set => _password = value;
        }

        /// <inheritdoc />
        public bool Equals(RusGuardGeneralSettings other)
        {
            // String == is an ordinal, case-sensitive comparison, and two null values count as
            // equal. For example, "Admin" and "admin" as user names make the settings unequal.
            return ServerPath == other.ServerPath && UserName == other.UserName && Password == other.Password;
        }
    }
}
